/*
 * The importer's settings: the name prefixes, the options and the runtime. They are read once
 * from the [DotNetGenerator] section of DotNetGenerator.ini beside this assembly, through the INI
 * helpers of Kernel32Dll, and written back there by Save, which the dialog calls on every close.
 */
using System.IO;
using System.Text;
using Pribemex.EvmeLin.WinFormTools.Common.WinAPI;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    public static class DotNetSettings
    {
        private const string Section = "DotNetGenerator";

        /// <summary>
        /// This is built as a full path because the Win32 profile functions look in the Windows
        /// directory when given a bare file name.
        /// </summary>
        public static readonly string IniFile = Path.Combine(
            Path.GetDirectoryName(typeof(DotNetSettings).Assembly.Location), "DotNetGenerator.ini");

        public static int TargetNetType { get; set; }
        public static string PrefixClass { get; set; }
        public static string PrefixFunction { get; set; }
        public static string PrefixGetFunction { get; set; }
        public static string PrefixSetFunction { get; set; }
        public static bool IsDistingObject { get; set; }
        public static bool IsArgumentPrefix { get; set; }
        public static bool IsPackAgeObject { get; set; }
        public static bool IsTryCatch { get; set; }

        /// <summary>
        /// This static constructor runs once, before the first member is used. Edits made to the
        /// INI file after that are not seen until the process restarts.
        /// </summary>
        static DotNetSettings()
        {
            // If the stored text does not parse, for example "abc", targetNetType stays 0, which
            // is TargetNetType.Framework.
            int.TryParse(Read("TargetNetType", "0"), out int targetNetType);
            TargetNetType = targetNetType;
            PrefixClass = Read("PrefixClass", "nvo_");
            PrefixFunction = Read("PrefixFunction", "of_");
            PrefixGetFunction = Read("PrefixGetFunction", "of_get");
            PrefixSetFunction = Read("PrefixSetFunction", "of_set");
            // Only the exact text "1" reads as true, so a value such as "true" or "yes" in the
            // file gives false.
            IsDistingObject = Read("IsDistingObject", "1") == "1";
            IsArgumentPrefix = Read("IsArgumentPrefix", "1") == "1";
            IsPackAgeObject = Read("IsPackAgeObject", "1") == "1";
            IsTryCatch = Read("IsTryCatch", "1") == "1";
        }

        public static void Save()
        {
            Write("TargetNetType", TargetNetType.ToString());
            Write("PrefixClass", PrefixClass);
            Write("PrefixFunction", PrefixFunction);
            Write("PrefixGetFunction", PrefixGetFunction);
            Write("PrefixSetFunction", PrefixSetFunction);
            // Booleans are written as "1" or "0", which round-trips with the exact "1" check made
            // when reading.
            Write("IsDistingObject", IsDistingObject ? "1" : "0");
            Write("IsArgumentPrefix", IsArgumentPrefix ? "1" : "0");
            Write("IsPackAgeObject", IsPackAgeObject ? "1" : "0");
            Write("IsTryCatch", IsTryCatch ? "1" : "0");
        }

        private static string Read(string key, string def)
        {
            // The 256-character buffer caps each value. GetPrivateProfileString cuts a longer
            // value to 255 characters plus the terminating null.
            StringBuilder value = new StringBuilder(256);
            // When the file, section or key is missing, def is copied into the buffer instead.
            Kernel32Dll.GetPrivateProfileString(Section, key, def, value, value.Capacity, IniFile);
            return value.ToString();
        }

        private static void Write(string key, string value)
        {
            // WritePrivateProfileString creates the file and the section when they do not exist
            // yet.
            Kernel32Dll.WritePrivateProfileString(Section, key, value, IniFile);
        }
    }
}
