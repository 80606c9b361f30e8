/*
 * Shows the Win32 Save As dialog through GetSaveFileName, with a hook that centers it over the
 * owner window and adds an encoding label and combo box. ShowDialog fills OPENFILENAME from the
 * properties, proposes an unused numbered file name, and stores the owner in m_ActiveScreen before
 * the call, because HookProc reads it. HookProc creates the extra controls on WM_INITDIALOG,
 * copies the combo selection into m_EncodingType when the user accepts a file, and destroys the
 * controls on WM_DESTROY. Afterwards FileName and EncodingType hold the result, and
 * ConvertEncoding maps the enum to an Encoding. The process's current directory is restored and
 * the chosen folder is kept in WindowGeneric.InitialDirectory for the next call.
 */
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using System;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Controls;
using Pribemex.EvmeLin.WPFTools.Common.Control;

namespace Pribemex.EvmeLin.WPFTools.Common
{
    /// <summary>
    /// _currentDirectory is captured when the instance is created and put back in ShowDialog's
    /// finally block after every dialog, whether it succeeded, was cancelled or failed.
    /// </summary>
    public class PBSaveFileDialog
    {
        #region rewrite
        //改变打开文件的默认路径，路径中存在中文时触发异常，需要重写方法恢复默认路径。
        private string _currentDirectory = System.Environment.CurrentDirectory;
        #endregion

        #region Encode type

        /// <summary>
        /// Any value outside the four listed cases gives null, so callers must check the result
        /// before using it.
        /// </summary>
        public Encoding ConvertEncoding(EncodingType encoding)
        {
            switch (encoding)
            {
                case EncodingType.EncodingANSI:
                    return Encoding.Default;
                case EncodingType.EncodingUTF16LE:
                    return Encoding.Unicode;
                case EncodingType.EncodingUTF8:
                    return Encoding.UTF8;
                case EncodingType.EncodingUTF16BE:
                    return Encoding.BigEndianUnicode;
                default:
                    return null;
            }
        }

        #endregion

        #region Consts

        /// <summary>
        /// Win32 OPENFILENAME flag values; ShowDialog combines some of them into ofn.Flags.
        /// </summary>
        private const int OFN_ENABLEHOOK = 0x00000020;
        private const int OFN_EXPLORER = 0x00080000;
        private const int OFN_FILEMUSTEXIST = 0x00001000;
        private const int OFN_HIDEREADONLY = 0x00000004;
        private const int OFN_CREATEPROMPT = 0x00002000;
        private const int OFN_NOTESTFILECREATE = 0x00010000;
        private const int OFN_OVERWRITEPROMPT = 0x00000002;
        private const int OFN_PATHMUSTEXIST = 0x00000800;
        private const int OFN_ENABLETEMPLATE = 0x00000040;
        private const int OFN_ALLOWMULTISELECT = 0x00000200;

        private const int SWP_NOSIZE = 0x0001;
        private const int SWP_NOMOVE = 0x0002;
        private const int SWP_NOZORDER = 0x0004;
        private const int WM_INITDIALOG = 0x0110;
        private const int WM_DESTROY = 0x0002;
        private const int WM_SETFONT = 0x0030;
        private const int WM_GETFONT = 0x0031;
        private const int CBS_DROPDOWNLIST = 0x0003;
        private const int CBS_HASSTRINGS = 0x0200;
        private const int CB_ADDSTRING = 0x0143;
        private const int CB_SETCURSEL = 0x014e;
        private const int CB_GETCURSEL = 0x0147;
        private const int CB_RESETCONTENT = 0x014B;
        private const int CB_SETITEMDATA = 0x0151;

        private const uint WS_VISIBLE = 0x10000000;
        private const uint WS_CHILD = 0x40000000;
        private const uint WS_TABSTOP = 0x00010000;

        //notification
        private const int CDN_FILEOK = -606;
        /// <summary>
        /// CDN_FILEOK arrives through WM_NOTIFY, so HookProc must read the NMHDR code to detect it.
        /// </summary>
        private const int WM_NOTIFY = 0x004E;

        #endregion

        #region Struct

        /// <summary>
        /// Sequential layout lets GetWindowRect and ScreenToClient fill these structs directly.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct POINT
        {
            public int X;
            public int Y;
        }

        /// <summary>
        /// Field order must match the native OPENFILENAME, because sequential marshaling copies the
        /// fields in declaration order and lStructSize reports the total size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct OPENFILENAME
        {
            public int lStructSize;
            public IntPtr hwndOwner;
            public int hInstance;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpstrFilter;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpstrCustomFilter;
            public int nMaxCustFilter;
            public int nFilterIndex;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpstrFile;
            public int nMaxFile;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpstrFileTitle;
            public int nMaxFileTitle;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpstrInitialDir;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpstrTitle;
            public int Flags;
            public short nFileOffset;
            public short nFileExtension;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpstrDefExt;
            public int lCustData;
            public OFNHookProcDelegate lpfnHook;
            [MarshalAs(UnmanagedType.LPTStr)] public string lpTemplateName;
            public int pvReserved;
            public int dwReserved;
            public int FlagsEx;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct NMHDR
        {
            public int HwndFrom;
            public int IdFrom;
            public int Code;
        }

        #endregion

        #region Delegate

        /// <summary>
        /// Signature of the hook that GetSaveFileName calls with the dialog handle and each
        /// message.
        /// </summary>
        private delegate int OFNHookProcDelegate(int hdlg, int msg, int wParam, int lParam);

        #endregion

        #region API Declare

        /// <summary>
        /// Returns false both when the user cancels and on error; CommDlgExtendedError tells the
        /// two apart.
        /// </summary>
        [DllImport("Comdlg32.dll", SetLastError = true,
            CharSet = CharSet.Auto)]
        private static extern bool GetSaveFileName(ref OPENFILENAME lpofn);

        [DllImport("Comdlg32.dll")]
        private static extern int CommDlgExtendedError();

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(int hWnd, int hWndInsertAfter,
            int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(int hWnd, ref RECT lpRect);

        [DllImport("user32.dll")]
        private static extern int GetParent(int hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetWindowText(int hWnd, string lpString);

        [DllImport("user32.dll")]
        private static extern int SendMessage(int hWnd, int Msg,
            int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(int hWnd, int Msg,
            int wParam, string lParam);

        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(int hwnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetDlgItem(int hDlg, int nIDDlgItem);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int CreateWindowEx(int dwExStyle,
            string lpClassName, string lpWindowName, uint dwStyle,
            int x, int y, int nWidth, int nHeight, int hWndParent,
            int hMenu, int hInstance, int lpParam);

        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(int hWnd, ref POINT lpPoint);

        #endregion

        #region Variables

        /// <summary>
        /// Zero means the control was not created; WM_DESTROY checks this before destroying.
        /// </summary>
        private int m_LabelHandle = 0;
        private int m_ComboHandle = 0;

        private string m_Filter = "";
        private string m_DefaultExt = "";
        private string m_FileName = "";
        /// <summary>
        /// The starting value is also the combo's pre-selected entry, and it holds the user's
        /// choice after the dialog closes.
        /// </summary>
        private EncodingType m_EncodingType = EncodingType.EncodingUTF8;
        private string m_InitialDirectory = string.Empty;
        /// <summary>
        /// Base name for proposed file names, e.g. "TextFile" followed by a number and the
        /// extension.
        /// </summary>
        private string m_Initiafile = "TextFile";
        private string m_Title;
        /// <summary>
        /// Read by HookProc during WM_INITDIALOG to center the dialog, so ShowDialog must set it
        /// before calling GetSaveFileName.
        /// </summary>
        private Window m_ActiveScreen;

        #endregion

        #region Properties

        /// <summary>
        /// 设置文件保存类型的扩展名
        /// </summary>
        public string DefaultExt { get { return m_DefaultExt; } set { m_DefaultExt = value; } }

        /// <summary>
        /// 设置文件类型过滤器,如下形式
        /// "PBL Library（*.pbl）|*.pbl|PBD Dynamic Library（*.pbd）|*.pbd|PBT Project Library（*.pbt）|*.pbt";
        /// </summary>
        public string Filter { get { return m_Filter; } set { m_Filter = value; } }

        /// <summary>
        /// 设置另存文件的全路径
        /// </summary>
        public string FileName { get { return m_FileName; } set { m_FileName = value; } }

        /// <summary>
        /// 设置另存文件时所在的初始目录
        /// </summary>
        public string InitialDirectory
        {
            get { return m_InitialDirectory; }
            set { m_InitialDirectory = value; }
        }

        /// <summary>
        /// 设置或获取另存文件的标题名
        /// </summary>
        public string Title { get { return m_Title; } set { m_Title = value; } }

        /// <summary>
        /// 设置默认的保存文件名
        /// </summary>
        public string Initiafile { get { return m_Initiafile; } set { m_Initiafile = value; } }

        /// <summary>
        /// 设置或获取文件编码类型
        /// </summary>
        public EncodingType EncodingType { get { return m_EncodingType; } set { m_EncodingType = value; } }

        #endregion

        #region Methods

        /// <summary>
        /// Handles only three messages and returns 0 for every message.
        /// </summary>
        private int HookProc(int hdlg, int msg, int wParam, int lParam)
        {
            switch (msg)
            {
                case WM_INITDIALOG:

                    #region  对话默认显示到当前主窗口的中心

                    RECT rct = new RECT();
                    // GetParent gives the visible dialog window, which is then moved, resized and
                    // given the new controls.
                    int ParenthWnd = GetParent(hdlg);
                    GetWindowRect(ParenthWnd, ref rct);

                    int myHeight, myWidth, myLeft, myTop, myMax;
                    // A maximized owner is centered on the work area; otherwise the owner's WPF
                    // bounds are used, cast to int.
                    if (m_ActiveScreen.WindowState == WindowState.Maximized)
                    {
                        myHeight = (int)SystemParameters.WorkArea.Height;
                        myWidth = (int)SystemParameters.WorkArea.Width;
                        myLeft = (int)SystemParameters.WorkArea.Left;
                        myTop = (int)SystemParameters.WorkArea.Top;
                    }
                    else
                    {
                        myHeight = (int)m_ActiveScreen.Height;
                        myWidth = (int)m_ActiveScreen.Width;
                        myLeft = (int)m_ActiveScreen.Left;
                        myTop = (int)m_ActiveScreen.Top;
                    }

                    // The height grows by 35 to make room for the added row; e.g. width 1920 at
                    // left 0 with a dialog 800 wide gives X = (1920 - 800) / 2 = 560.
                    int X = myLeft + (myWidth - (rct.Right - rct.Left)) / 2;
                    int Y = myTop + (myHeight - (rct.Bottom - rct.Top + 35)) / 2;

                    SetWindowPos(ParenthWnd, 0, X, Y, rct.Right - rct.Left, rct.Bottom - rct.Top + 35, SWP_NOZORDER);

                    #endregion

                    #region 创建下拉框

                    int combo_cb = GetDlgItem(ParenthWnd, 0x47C);
                    IntPtr sharedMemory = System.Runtime.InteropServices.Marshal.AllocHGlobal(0);
                    SendMessage(combo_cb, CB_SETITEMDATA, (int)sharedMemory, 1);
                    System.Runtime.InteropServices.Marshal.FreeHGlobal(sharedMemory);

                    int button_ok = GetDlgItem(ParenthWnd, 0x441);
                    RECT rct_button_ok = new RECT();
                    // GetWindowRect returns screen coordinates, which ScreenToClient converts
                    // below, because child windows are positioned in their parent's client
                    // coordinates.
                    GetWindowRect(button_ok, ref rct_button_ok);

                    POINT point = new POINT();
                    point.X = rct_button_ok.Left;
                    point.Y = rct_button_ok.Bottom;

                    ScreenToClient(ParenthWnd, ref point);

                    // The label starts at button_ok's left edge, 12 pixels below its bottom edge.
                    int hwndLabelNew = CreateWindowEx(0, "STATIC", "mylabel",
                        WS_CHILD | WS_VISIBLE | WS_TABSTOP, point.X,
                        point.Y + 12, 200, 100, ParenthWnd,
                        0, 0, 0);

                    SetWindowText(hwndLabelNew, "&Encoding:");

                    // Copies button_ok's font to the new controls so they match the dialog's text.
                    int font = SendMessage(button_ok, WM_GETFONT, 0, 0);
                    SendMessage(hwndLabelNew, WM_SETFONT, font, 0);

                    int combo_filetype = GetDlgItem(ParenthWnd, 1136);
                    RECT rct_combo_filetype = new RECT();
                    // The combo box is placed 8 pixels below combo_filetype and given the same
                    // width, e.g. left 100 and right 400 give width 300.
                    GetWindowRect(combo_filetype, ref rct_combo_filetype);

                    POINT left_bottom = new POINT();
                    left_bottom.X = rct_combo_filetype.Left;
                    left_bottom.Y = rct_combo_filetype.Bottom;

                    ScreenToClient(ParenthWnd, ref left_bottom);

                    POINT right_top = new POINT();
                    right_top.X = rct_combo_filetype.Right;
                    right_top.Y = rct_combo_filetype.Top;

                    ScreenToClient(ParenthWnd, ref right_top);

                    int hwndComboNew = (int)CreateWindowEx(0, "ComboBox", "mycombobox",
                        WS_CHILD | WS_VISIBLE | CBS_DROPDOWNLIST | CBS_HASSTRINGS | WS_TABSTOP,
                        left_bottom.X, left_bottom.Y + 8, right_top.X - left_bottom.X, 100,
                        ParenthWnd, 0, 0, 0);

                    SendMessage(hwndComboNew, WM_SETFONT, font, 0);

                    // The entries are added in this order and the selection index is cast to and
                    // from EncodingType, so this order must match the enum's integer values.
                    SendMessage(hwndComboNew, CB_ADDSTRING, 0, "EncodingANSI");
                    SendMessage(hwndComboNew, CB_ADDSTRING, 0, "EncodingUTF16LE");
                    SendMessage(hwndComboNew, CB_ADDSTRING, 0, "EncodingUTF8");
                    SendMessage(hwndComboNew, CB_ADDSTRING, 0, "EncodingUTF16BE");
                    SendMessage(hwndComboNew, CB_SETCURSEL, (int)m_EncodingType, 0);

                    // Kept so that CDN_FILEOK can read the selection and WM_DESTROY can remove
                    // both controls.
                    m_LabelHandle = hwndLabelNew;
                    m_ComboHandle = hwndComboNew;

                    #endregion

                    break;
                case WM_DESTROY:
                    #region 销毁Windows创建的控件

                    if (m_ComboHandle != 0)
                    {
                        DestroyWindow(m_ComboHandle);
                    }
                    if (m_LabelHandle != 0)
                    {
                        DestroyWindow(m_LabelHandle);
                    }

                    #endregion
                    break;
                case WM_NOTIFY:
                    // For WM_NOTIFY, lParam points to an NMHDR whose Code identifies the
                    // notification.
                    NMHDR m_NMHDR = (NMHDR)Marshal.PtrToStructure(new IntPtr(lParam), typeof(NMHDR));
                    if (m_NMHDR.Code == CDN_FILEOK)
                    {
                        // The selection is read when the user accepts a file, while the combo box
                        // still exists; a cancelled dialog leaves m_EncodingType unchanged.
                        m_EncodingType = (EncodingType)SendMessage(m_ComboHandle, CB_GETCURSEL, 0, 0);
                    }
                    break;
            }

            return 0;
        }

        /// <summary>
        /// 弹出另存的对话框
        /// </summary>
        public bool? ShowDialog(Window win)
        {
            WindowInteropHelper wih = new WindowInteropHelper(win);

            OPENFILENAME ofn = new OPENFILENAME();

            // lStructSize tells the API which structure layout it is receiving.
            ofn.lStructSize = Marshal.SizeOf(ofn);

            // Turns "Text (*.txt)|*.txt" into "Text (*.txt)\0*.txt\0"; together with the
            // terminator added by marshaling, the list ends in two nulls as the API expects.
            ofn.lpstrFilter = m_Filter.Replace('|', '\0') + '\x0';
            string Tag = string.Empty;
            if (string.IsNullOrEmpty(m_FileName))
            {
                if (string.IsNullOrEmpty(WindowGeneric.InitialDirectory))
                {
                    m_InitialDirectory = Environment.CurrentDirectory; // initialize as working directory
                }
                else
                {
                    m_InitialDirectory = WindowGeneric.InitialDirectory;
                }
                // With "C:\Docs\" trimmed to "C:\Docs", Tag becomes "C:\Docs\TextFile".
                m_InitialDirectory = m_InitialDirectory.TrimEnd('\\');
                Tag = m_InitialDirectory + "\\" + m_Initiafile;

                // Probes TextFile1, TextFile2 and so on, with DefaultExt appended exactly as
                // given, and takes the first number whose file is missing; if numbers 1 to 999 all
                // exist, Tag keeps no number.
                for (int i = 1; i < 1000; i++)
                {
                    string tmpFilename = Tag + i + m_DefaultExt;
                    FileInfo fi = new FileInfo(tmpFilename);
                    if (!fi.Exists)
                    {
                        Tag += i.ToString();
                        break;
                    }
                }
            }
            else
            {
                Tag = m_FileName;
            }
            // The 512 trailing spaces give the API room to write back a longer path, and nMaxFile
            // reports that capacity.
            ofn.lpstrFile = Tag + new string(' ', 512);
            ofn.nMaxFile = ofn.lpstrFile.Length;
            ofn.lpstrFileTitle = Path.GetFileName(Tag) + new string(' ', 512);
            ofn.nMaxFileTitle = ofn.lpstrFileTitle.Length;
            ofn.lpstrTitle = m_Title;
            ofn.lpstrDefExt = m_DefaultExt;
            ofn.hwndOwner = wih.Handle;
            m_ActiveScreen = win;

            // OFN_ENABLEHOOK makes the API call lpfnHook, and OFN_EXPLORER makes it use the
            // explorer-style dialog; OFN_OVERWRITEPROMPT is not set because overwriting is
            // confirmed with a MessageBox below.
            ofn.Flags = OFN_ENABLEHOOK | OFN_EXPLORER | OFN_HIDEREADONLY |
                OFN_PATHMUSTEXIST | OFN_NOTESTFILECREATE;

            ofn.lpfnHook = HookProc;

            // OSVERSIONINFO under NT is longer so size must be adjusted
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                ofn.lStructSize = ofn.lStructSize - 12;
            }

            try
            {
                if (!GetSaveFileName(ref ofn))
                {
                    // An error code of zero means the user cancelled, which gives false; a
                    // non-zero code throws, and the catch below shows it and also returns false.
                    int RetVal = CommDlgExtendedError();
                    if (RetVal != 0)
                    {
                        throw new ApplicationException("Couldn't show file open dialog - " + RetVal.ToString());
                    }
                    return false;
                }

                // FileName is stored before the overwrite prompt, so a repeated dialog opens with
                // this name instead of a numbered one.
                m_FileName = ofn.lpstrFile;
                FileInfo f = new FileInfo(ofn.lpstrFile);
                if (f.Exists)
                {
                    MessageBoxResult a = MessageBox.Show(win, CommonLang.SaveFileDialogExists,
                        ofn.lpstrTitle, MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);
                    if (a == MessageBoxResult.No)
                    {
                        // Answering No shows the dialog again by recursion, and the result of that
                        // call is returned.
                        return this.ShowDialog(win);
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBoxResult a = MessageBox.Show(win, Ex.Message, ofn.lpstrTitle,
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }
            finally
            {
                Environment.CurrentDirectory = _currentDirectory;
            }
            // Stores the chosen folder so the next call with an empty FileName starts there.
            WindowGeneric.InitialDirectory = Path.GetDirectoryName(m_FileName);
            return true;
        }

        #endregion
    }
}
