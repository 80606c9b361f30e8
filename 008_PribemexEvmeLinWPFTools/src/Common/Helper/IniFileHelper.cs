/*
 * Reads and writes the key=value settings of an INI file by section through kernel32's profile
 * functions: a missing file or key leaves the caller's default. GetPBIniHelper gives the IDE's INI
 * file, PB.INI in the folder of the running program.
 */
using System;
using System.IO;
using System.Text;
using Pribemex.EvmeLin.WPFTools.Common.WinAPI;

namespace Pribemex.EvmeLin.WPFTools.Common.Helper
{
    public class IniFileHelper
    {
        public const string PBIniFileName = "PB.INI";
        private static IniFileHelper _pbIniHelper;

        public IniFileHelper(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        public static IniFileHelper GetPBIniHelper()
        {
            if (_pbIniHelper == null)
            {
                _pbIniHelper = new IniFileHelper(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, PBIniFileName));
            }
            return _pbIniHelper;
        }

        /// <summary>Sets value to the key's value in the section; a missing key leaves value as it is.</summary>
        public void ReadStringValue(string section, string key, ref string value)
        {
            var result = new StringBuilder(1024);
            Kernel32Dll.GetPrivateProfileString(section, key, value, result, result.Capacity, FileName);
            value = result.ToString();
        }

        /// <summary>Sets the key of the section to value, adding the section or key when missing.</summary>
        public void WriteStingValue(string section, string key, string value)
        {
            Kernel32Dll.WritePrivateProfileString(section, key, value, FileName);
        }
    }
}
