/*
 * Shows WPF windows hidden from the taskbar and owned by another native window, either modally or
 * modeless.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Interop;
using Pribemex.EvmeLin.WPFTools.Common.WinAPI;
namespace Pribemex.EvmeLin.WPFTools.Common.Helper
{
    public class DialogHelper
    {
        /// <summary>
        /// A call with only a window binds to this overload rather than the one with an optional
        /// isDialog, because C# prefers the candidate that needs no default arguments.
        /// </summary>
        public static void ShowDialog(Window win)
        {
            WindowInteropHelper helper = new WindowInteropHelper(win)
            {
                Owner = WindowGeneric.EvmeLinOwner
            };
            win.ShowInTaskbar = false;
            win.ShowDialog();
        }
		
		public static void Show(Window win)
        {
            WindowInteropHelper helper = new WindowInteropHelper(win)
            {
                Owner = WindowGeneric.EvmeLinOwner
            };
            win.ShowInTaskbar = false;
            win.Show();
        }
        public static void ShowDialog(Window win,bool isDialog = true)
        {
            try
            {
                // The current foreground window becomes the owner; when that handle is zero, the
                // window opens unowned.
                IntPtr ptr = User32Dll.GetForegroundWindow();
                WindowInteropHelper helper = new WindowInteropHelper(win);
                if (ptr != IntPtr.Zero)
                {
                    helper.Owner =ptr;
                }
                win.ShowInTaskbar = false;
                if (isDialog)
                {
                    win.ShowDialog();
                }
                else
                {
                    win.Show();
                }
            }
            catch (Win32Exception)
            {
                // On a Win32Exception the window is shown modeless, even if isDialog asked for a
                // modal dialog.
                win.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.StackTrace);
            }
        }
    }
}
