/*
 * P/Invoke declarations for reading and writing INI settings files through the Windows kernel32
 * profile-string functions.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Pribemex.EvmeLin.WPFTools.Common.WinAPI
{
    class Kernel32Dll
    {
        // INI（設定檔） =================
        /// <summary>
        /// 寫入INI Key's Value
        /// </summary>
        /// <param name="section">節點</param>
        /// <param name="key">key名稱</param>
        /// <param name="val">新的數值</param>
        /// <param name="filePath">檔案路徑</param>
        [DllImport("kernel32")]
        public static extern long WritePrivateProfileString(string section, string key, string val, string filePath);

        /// <summary>
        /// 讀取INI Key's Value
        /// </summary>
        /// <param name="section">節點</param>
        /// <param name="key">key名稱</param>
        /// <param name="def">預設數值</param>
        /// <param name="retVal">回傳值</param>
        /// <param name="size">緩衝區的大小</param>
        /// <param name="filePath">檔案路徑</param>
        /// <returns></returns>
        [DllImport("kernel32")]
        public static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
    }
}
