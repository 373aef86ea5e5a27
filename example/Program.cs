/*
 * A command-line tool with two modes. The "list" mode pairs up its remaining arguments as front
 * and rear file names and prints their paths. Any other first argument names a BBoxConfig record
 * file. The tool loads that file, applies name=value assignments from the remaining arguments
 * through reflection, writes the record back and prints every field.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Lorvotro.BlackBox;
using Lorvotro.MAP_LIST_DLL;

namespace Lorvotro.Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            if (args[0] == "list")
            {
                // Arguments are taken two at a time, so "list a b c" prints index 0 with front a
                // and rear b, then index 1 with front c and no rear.
                for (int i = 1; i < args.Length; i += 2)
                {
                    FileListNormal2 entry = new FileListNormal2 { index = i / 2, frontfileName = Path.GetFileName(args[i]), fullpath = Path.GetFullPath(args[i]) };
                    entry.currentPath = Path.GetDirectoryName(entry.fullpath);
                    entry.rearfileName = i + 1 < args.Length ? Path.GetFileName(args[i + 1]) : null;
                    Console.WriteLine($"{entry.index}: front={entry.frontfileName} rear={entry.rearfileName} currentPath={entry.currentPath} fullpath={entry.fullpath}");
                }
                return;
            }
            int size = Marshal.SizeOf<BBoxConfig>();
            // A missing file starts as an all-zero record of the struct's marshaled size.
            byte[] record = File.Exists(args[0]) ? File.ReadAllBytes(args[0]) : new byte[size];
            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.Copy(record, 0, ptr, size);
            // The struct is held boxed so that FieldInfo.SetValue changes this one copy. On a
            // struct-typed local, each call would change only a temporary box.
            object config = Marshal.PtrToStructure<BBoxConfig>(ptr);
            foreach (string[] pair in Array.ConvertAll(args[1..], a => a.Split('=', 2)))
            {
                FieldInfo field = typeof(BBoxConfig).GetField(pair[0]);
                if (field.FieldType == typeof(byte[]))
                {
                    byte[] text = new byte[16];
                    Encoding.ASCII.GetBytes(pair[1], 0, Math.Min(pair[1].Length, 16), text, 0);
                    field.SetValue(config, text);
                }
                else
                {
                    // The enum type is found by dropping the field name's first character. For
                    // example, nLedOn=LED_ON parses LedOn.LED_ON and converts it to the field's
                    // uint.
                    Type enumType = typeof(BBoxConfig).Assembly.GetType("Lorvotro.BlackBox." + pair[0].Substring(1));
                    field.SetValue(config, Convert.ChangeType(enumType != null ? Enum.Parse(enumType, pair[1]) : pair[1], field.FieldType));
                }
            }
            Marshal.StructureToPtr(config, ptr, false);
            Marshal.Copy(ptr, record, 0, size);
            Marshal.FreeHGlobal(ptr);
            File.WriteAllBytes(args[0], record);
            foreach (FieldInfo field in typeof(BBoxConfig).GetFields())
            {
                object value = field.GetValue(config);
                Console.WriteLine($"{field.Name} = {(value is byte[] bytes ? Encoding.ASCII.GetString(bytes).TrimEnd('\0') : value)}");
            }
        }
    }
}
