/*
 * Changes the native window styles of a WPF window through Win32 calls on its handle, so each
 * method must run after the handle exists, for example from OnSourceInitialized. Each method reads
 * the current style, changes some bits and writes the style back.
 */
using Pribemex.EvmeLin.WPFTools.Common.WinAPI;
using System.Windows;
using System.Windows.Interop;

namespace Pribemex.EvmeLin.WPFTools.Common.Helper
{
    public class WindowStyleHelper
    {
        /// <summary>
        /// 去掉窗口头的图标
        /// </summary>
        /// <param name="window"></param>
        public static void RemoveIcon(Window window)
        {
            var handle = new WindowInteropHelper(window).Handle;
            var value = User32Dll.GetWindowLong(handle, GWL.EX_STYLE);
            //remove icon图标
            User32Dll.SetWindowLong(handle, GWL.EX_STYLE, value | (uint)WindowStyles.WS_EX_DLGMODALFRAME);
            // Clearing both the small and the big icon with a zero handle, together with the
            // modal-frame style, leaves the title bar without an icon.
            User32Dll.SendMessage(handle, (uint)WindowMessages.WM_SETICON, (int)IconType.Small, 0);
            User32Dll.SendMessage(handle, (uint)WindowMessages.WM_SETICON, (int)IconType.Big, 0);

        }
        /// <summary>
        /// 去掉窗口大小拖拽缩放
        /// </summary>
        /// <param name="window"></param>
        public static void RemoveSizeBox(Window window)
        {
            var handle = new WindowInteropHelper(window).Handle;
            uint curStyle = User32Dll.GetWindowLong(handle, GWL.STYLE);
            // Clears the bits in this mask from the standard style and keeps all other bits.
            curStyle &= ~0x00070000u;
            User32Dll.SetWindowLong(handle, GWL.STYLE, curStyle);
        }
        /// <summary>
        /// 增加help关闭后面的帮助
        /// </summary>
        /// <param name="window"></param>
        public static void AddHelpBuuton(Window window)
        {
            var handle = new WindowInteropHelper(window).Handle;
            var value = User32Dll.GetWindowLong(handle, GWL.EX_STYLE);
            value |= (uint)WindowStyles.WS_EX_CONTEXTHELP;
            User32Dll.SetWindowLong(handle, GWL.EX_STYLE, value);
        }
    }
}
