/*
 * Holds Win32 constants for native window calls: class styles, window and extended styles,
 * window-long indices, SetWindowPos flags, message and system-command identifiers, and control
 * IDs.
 */
namespace Pribemex.EvmeLin.WPFTools.Common.WinAPI
{
    /// <summary>
    /// Win32常量定义
    /// </summary>
    class Win32Constant
    {
        //Window 类样式
        public const uint CS_DBLCLKS = 0x0008;

        /// <summary>
        /// Class style values are bit flags combined with bitwise OR.
        /// </summary>
        public const uint CS_VREDRAW = 0x0001;
        public const uint CS_HREDRAW = 0x0002;


        public const uint COLOR_BACKGROUND = 0x0001;
        public const uint IDC_CROSS = 32515;
        public const uint IDC_ARROW = 32512;

        //Window 扩展型
        public const int GWL_EXSTYLE = -20;
        public const int WS_EX_DLGMODALFRAME = 0x00000001;

        //SetWindowPos Flags
        public const int SWP_NOSIZE = 0x0001;
        /// <summary>
        /// Flags combine with OR; e.g. SWP_NOSIZE | SWP_NOMOVE | SWP_NOZORDER | SWP_FRAMECHANGED =
        /// 0x0027 keeps size, position and z-order and only has the frame recalculated.
        /// </summary>
        public const int SWP_NOMOVE = 0x0002;
        public const int SWP_NOZORDER = 0x0004;
        public const int SWP_FRAMECHANGED = 0x0020;

        //SendMessage(Windows)
        public const uint WM_SETICON = 0x0080;
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_CONTEXTHELP = 0xF180;

        /// <summary>
        /// Window-long indices are negative offsets passed to GetWindowLong/SetWindowLong, not
        /// flags.
        /// </summary>
        public const int GWL_STYLE = (-16);
        public const int WS_CHILD = 0x40000000; //创建一个子窗体

        public const int WS_VISIBLE = 0x10000000; //创建时即显示

        public const int LBS_NOTIFY = 0x00000001;

        /// <summary>
        /// Control IDs are plain identifiers, not flags.
        /// </summary>
        public const int HOST_ID = 0x00000002;
        //ID定義
        public const int LISTBOX_ID = 0x00000001;

        public const int WS_VSCROLL = 0x00200000;

        public const int WM_SIZE = 0x0005;
        public const int WS_CLIPCHILDREN = 0x02000000;
        public const int WS_CLIPSIBLINGS = 0x04000000;

        /// <summary>
        /// Same value as WS_CLIPCHILDREN but an extended style, so it must be applied through
        /// GWL_EXSTYLE.
        /// </summary>
        public const int WS_EX_COMPOSITED = 0x02000000;

        public const int WM_ERASEBACKGROUD = 0x0014;
        public const int WS_BORDER = 0x00800000;

        public const int WM_CLOSE = 0xF060;

        public const int SWP_SHOWWINDOW = 0x0040;
        public const int SWP_NOREDRAW = 0x0008;

        /// <summary>
        /// These are uint while most style values here are int, so mixing them in one expression
        /// needs a cast.
        /// </summary>
        public const uint WS_EX_CONTEXTHELP = 0x00000400;  //Title文字後的問（？）符號
        public const uint WS_MINIMIZEBOX = 0x00020000;     //最小化 還原按鈕
        public const uint WS_MAXIMIZEBOX = 0x00010000;     //最大化 還原按鈕

        public const int WM_KEYDOWN = 0x0100;              //trace Key
        public const int WM_ACTIVATE = 0x0006;
    }
}
