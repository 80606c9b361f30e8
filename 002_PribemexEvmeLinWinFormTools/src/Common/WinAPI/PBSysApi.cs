using System.Runtime.InteropServices;

namespace Pribemex.EvmeLin.WinFormTools.Common
{
    /// <summary>
    /// The IDE's own system library: opens the help topic of a dialog.
    /// </summary>
    internal static class PBSysApi
    {
        [DllImport("PBSys.dll")]
        public static extern bool PB_HelpForDotNetDialogEx(int winHelpId);
    }
}
