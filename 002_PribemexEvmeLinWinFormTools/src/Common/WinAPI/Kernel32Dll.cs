/*
 * Declares kernel32 entry points for writing and reading INI-style profile files. Callers pass a
 * section, a key and a file path. The read call fills a StringBuilder sized by the caller and uses
 * the given default when the key is absent.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Pribemex.EvmeLin.WinFormTools.Common.WinAPI
{
    #region WritePrivateProfileString / GetPrivateProfileString in kernel32.dll

    class Kernel32Dll
    {
        /// <summary>
        /// 写INI文件
        /// </summary>
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key,
            string val, string filePath);
        /// <summary>
        /// 读INI文件
        /// </summary>
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key,
            string def, StringBuilder retVal, int size, string filePath);
    }
}

#endregion
