/*
 * Defines a fixed 164-byte configuration record for marshaling to and from unmanaged memory, plus
 * enums whose values fill several of its numeric fields. Those fields are plain integers, not enum
 * types, so the enums must be cast in and out.
 */
using System;
using System.Runtime.InteropServices;

namespace Lorvotro.BlackBox
{
    public enum ApplyTime
    {
        /// <summary>
        /// Values stored in nApplyTime.
        /// </summary>
        TIME_APPLY_NO = 0,
        TIME_APPLY_YES = 1
    }

    /// <summary>
    /// The sizes add up to exactly 164 bytes with no padding: three 16-byte arrays (48), two uints
    /// (8), two ushorts (4) and 26 uints (104). Adding, removing or reordering fields changes the
    /// binary layout.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Size = 164)]
    public struct BBoxConfig
    {
        /// <summary>
        /// Each array is marshaled inline as a fixed 16-byte block.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] bName;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] bSerial;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] bFWVersion;
        public uint nRecordingMode;
        public uint nRecVidResolution;
        /// <summary>
        /// Holds an InfiniteRecTime value; 30, 60 and 120 all fit in a ushort.
        /// </summary>
        public ushort nInfiniteRecTime;
        public ushort nInfiniteRecTime_Tmp;
        public uint nVideoQuality;
        public uint nGsensorSensitivity;           // 0: Low
        public uint nModeChange;
        public uint uTimeMin;
        public uint uTimeHour;
        public uint uTimeDay;
        public uint uTimeMonth;
        public uint uTimeYear;
        public uint nApplyTime;
        public uint nLedOn;                         // 1 : On, 0 : Off
        public uint uDrivingFPS;
        public uint uParkingFPS;
        public uint nInVolume;
        public uint nOutVolume;
        public uint nVideoBrightness;
        public uint nVideoContrast;
        public uint nVideoColor;
        public uint nMotionSensitivity;
        public uint nFileOverWrite;
        public uint Movie_ratio;
        public uint Motion_ratio;
        public uint Event_ratio;
        public uint nPower;
        public uint nTimeZone;
        public uint nSummerTime;
        public uint nTVOut;
    } //164
    public enum FileOverWrite
    {
        /// <summary>
        /// Zero means overwrite is on, so a zero-filled config has overwriting enabled.
        /// </summary>
        OVERWRITE_ON = 0,
        OVERWRITE_OFF = 1
    }//0 : ON, 1 : OFF
    public enum GsensorSensitivity
    {
        GSENSOR_SENS_LOW = 0,
        GSENSOR_SENS_MID = 1,
        GSENSOR_SENS_HIGH = 2
    }
    public enum InfiniteRecTime
    {
        RECTIME_HALFMIN = 30,
        RECTIME_MIN = 60,
        RECTIME_TWOMIN = 120
    }
    public enum LedOn
    {
        LED_OFF = 0,
        LED_ON = 1
    }
}
