/*
 * Opens context help for the given help id through PBSysApi, returning 1 on success, 0 when the
 * call reports false, and -1 if it throws.
 */
using System;

namespace Pribemex.EvmeLin.WinFormTools.Common
{
    public class PBHelpDialogHelper
    {
        public static int HelpDialog(HelpDialogEnum winHelpId)
        {
            try
            {
                bool b = PBSysApi.PB_HelpForDotNetDialogEx((int)winHelpId);
                return b ? 1 : 0;
            }
            catch (Exception)
            {                
                return -1;
            }
        }
    }
}
