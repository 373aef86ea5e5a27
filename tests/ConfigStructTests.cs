/*
 * Checks the marshaled layout of BBoxConfig. It writes a filled struct into a pinned byte array,
 * reads it back, and asserts the record size and several field offsets. It also checks that a
 * too-short name array is rejected.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

namespace Lorvotro.BlackBox.Tests
{
    public class ConfigStructTests
    {
        private static BBoxConfig RoundTrip(int nameLength, byte[] record)
        {
            BBoxConfig config = new BBoxConfig { bName = new byte[nameLength], bSerial = new byte[16], bFWVersion = new byte[16] };
            config.bSerial[0] = 83;
            config.nInfiniteRecTime = (ushort)InfiniteRecTime.RECTIME_TWOMIN;
            config.nLedOn = (uint)LedOn.LED_ON;
            config.nTVOut = 9;
            // Pinning keeps the array at a fixed address while the marshaler writes to it and
            // reads from it. The finally block frees the handle even when StructureToPtr throws.
            GCHandle handle = GCHandle.Alloc(record, GCHandleType.Pinned);
            try
            {
                Marshal.StructureToPtr(config, handle.AddrOfPinnedObject(), false);
                return Marshal.PtrToStructure<BBoxConfig>(handle.AddrOfPinnedObject());
            }
            finally
            {
                handle.Free();
            }
        }

        [Fact]
        public void RoundTripsEachFieldAtItsOffset()
        {
            byte[] record = new byte[Marshal.SizeOf<BBoxConfig>()];
            BBoxConfig back = RoundTrip(16, record);

            Assert.Equal(164, record.Length);
            Assert.Equal(83, record[16]);
            Assert.Equal(120, BitConverter.ToUInt16(record, 56));
            Assert.Equal(1u, BitConverter.ToUInt32(record, 96));
            Assert.Equal(9u, BitConverter.ToUInt32(record, 160));
            Assert.Equal((83, 120, 1u, 9u), (back.bSerial[0], back.nInfiniteRecTime, back.nLedOn, back.nTVOut));
        }

        [Fact]
        public void ShortNameArrayIsRefused()
        {
            // With a three-byte bName, the test expects the marshaler to refuse the struct with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => RoundTrip(3, new byte[164]));
        }
    }
}
