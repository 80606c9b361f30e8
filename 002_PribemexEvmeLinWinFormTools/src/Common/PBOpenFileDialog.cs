/*
 * Wraps the Win32 GetOpenFileName dialog so it opens centred on the active form's monitor and
 * remembers the last folder. ShowDialog fills an OPENFILENAME from the properties, records the
 * active form's screen and installs HookProc. The dialog calls HookProc, which reads that screen
 * to centre its window on WM_INITDIALOG. On success the path goes to FileName, its folder goes to
 * WindowGeneric.InitialDirectory for the next dialog, and the process current directory is put
 * back. A cancel returns false; a dialog error throws ApplicationException.
 */
namespace Pribemex.EvmeLin.WinFormTools.Common
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    using Pribemex.EvmeLin.WPFTools.Common;

    public class PBOpenFileDialog
    {
        /// <summary>
        /// Signature the common dialog uses to call back into HookProc, with handles and message
        /// parameters passed as int.
        /// </summary>
        private delegate int OFNHookProcDelegate(int hdlg, int msg, int wParam, int lParam);

        #region Interop

        [DllImport("Comdlg32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        private static extern bool GetOpenFileName(ref OPENFILENAME lpofn);

        [DllImport("Comdlg32.dll")]
        private static extern int CommDlgExtendedError();

        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(int hWnd, ref RECT lpRect);

        [DllImport("user32.dll")]
        private static extern int GetParent(int hWnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetWindowText(int hWnd, string lpString);

        [DllImport("user32.dll")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, string lParam);

        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(int hwnd);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetDlgItem(int hDlg, int nIDDlgItem);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int CreateWindowEx(int dwExStyle, string lpClassName, string lpWindowName, uint dwStyle,
            int x, int y, int nWidth, int nHeight, int hWndParent, int hMenu, int hInstance, int lpParam);

        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(int hWnd, ref POINT lpPoint);

        /// <summary>
        /// Field order and sizes must follow the native layout, because GetOpenFileName reads
        /// fields by position; lStructSize tells the API how many bytes are valid.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct OPENFILENAME
        {
            public int lStructSize;
            public IntPtr hwndOwner;
            public int hInstance;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrFilter;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrCustomFilter;
            public int nMaxCustFilter;
            public int nFilterIndex;
            public IntPtr lpstrFile;
            public int nMaxFile;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrFileTitle;
            public int nMaxFileTitle;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrInitialDir;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrTitle;
            public int Flags;
            public short nFileOffset;
            public short nFileExtension;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrDefExt;
            public int lCustData;
            public OFNHookProcDelegate lpfnHook;
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpTemplateName;
            public int pvReserved;
            public int dwReserved;
            public int FlagsEx;
        }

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
        private const int OFN_EXTENSIONDIFFERENT = 0x00000400;

        private const int SWP_NOSIZE = 1;
        private const int SWP_NOMOVE = 2;
        private const int SWP_NOZORDER = 4;

        private const int WM_INITDIALOG = 0x0110;
        private const int WM_DESTROY = 0x0002;
        private const int WM_SETFONT = 0x0030;
        private const int WM_GETFONT = 0x0031;

        private const int CBS_DROPDOWNLIST = 0x0003;
        private const int CBS_HASSTRINGS = 0x0200;

        private const int CB_ADDSTRING = 0x0143;
        private const int CB_SETCURSEL = 0x014E;
        private const int CB_GETCURSEL = 0x0147;

        private const uint WS_VISIBLE = 0x10000000;
        private const uint WS_CHILD = 0x40000000;
        private const uint WS_TABSTOP = 0x00010000;

        private const int CDN_FILEOK = -606;
        private const int WM_NOTIFY = 0x004E;

        /// <summary>
        /// Released on WM_DESTROY; zero means there is no window to destroy.
        /// </summary>
        private int m_LabelHandle;
        private int m_ComboHandle;

        private struct NMHDR
        {
            public int HwndFrom;
            public int IdFrom;
            public int Code;
        }

        private struct POINT
        {
            public int X;
            public int Y;
        }

        private struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        #endregion

        /// <summary>
        /// Set by ShowDialog before GetOpenFileName, so HookProc knows which monitor to centre on.
        /// </summary>
        private System.Windows.Forms.Screen m_ActiveScreen;

        /// <summary>
        /// Returning 0 for every message lets the dialog carry on with its default processing after
        /// the hook.
        /// </summary>
        private int HookProc(int hdlg, int msg, int wParam, int lParam)
        {
            switch (msg)
            {
                case WM_INITDIALOG:
                    // This is called when the dialog initializes (only once).
                    Rectangle activeScreenBounds = m_ActiveScreen.Bounds;
                    RECT rect = new RECT();
                    // With OFN_EXPLORER the hook receives a child dialog inside the visible
                    // window, so its parent is the window that gets measured and moved.
                    int parent = GetParent(hdlg);
                    GetWindowRect(parent, ref rect);
                    // Centres on the active screen rather than the primary one. For a monitor
                    // spanning Left 1920 to Right 3840 and a dialog 800 wide, left is (3840 + 1920
                    // - 800) / 2 = 2480, which is 560 pixels into that monitor.
                    int left = (activeScreenBounds.Right + activeScreenBounds.Left - (rect.Right - rect.Left)) / 2;
                    int top = (activeScreenBounds.Bottom + activeScreenBounds.Top - (rect.Bottom - rect.Top)) / 2;
                    // Passing the current width and height keeps the size unchanged, and
                    // SWP_NOZORDER keeps the stacking order.
                    SetWindowPos(parent, 0, left, top, rect.Right - rect.Left, rect.Bottom - rect.Top, SWP_NOZORDER);
                    break;

                case WM_DESTROY:
                    // This is called when the dialog is finished and about to be destroyed.
                    if (m_ComboHandle != 0) DestroyWindow(m_ComboHandle);
                    if (m_LabelHandle != 0) DestroyWindow(m_LabelHandle);
                    break;
            }
            return 0;
        }

        #region Properties

        public string DefaultExt
        {
            get { return m_DefaultExt; }
            set { m_DefaultExt = value; }
        }
        private string m_DefaultExt = "";

        public string Filter {
            get { return m_Filter; }
            set { m_Filter = value; }
        }
        private string m_Filter = "";

        public string FileName
        {
            get { return m_FileName; }
            set { m_FileName = value; }
        }
        private string m_FileName = "";


        /// <summary>
        /// Captured when the object is created and restored after a successful pick, because the
        /// dialog can change the process current directory while the user browses.
        /// </summary>
        string _currentDirectory = Environment.CurrentDirectory;

        public string InitialDirectory
        {
            get { return m_InitialDirectory; }
            set { m_InitialDirectory = value; }
        }
        private string m_InitialDirectory;

        public string Title
        {
            get { return m_Title; }
            set { m_Title = value; }
        }
        private string m_Title;

        public bool MultiSelect
        {
            get { return m_MultiSelect; }
            set { m_MultiSelect = value; }
        }
        private bool m_MultiSelect;
        #endregion

        public bool? ShowDialog()
        {
            var ofn = new OPENFILENAME();
            ofn.lStructSize = Marshal.SizeOf(ofn);

            // Replaces each pipe with a null character and appends one more null. The string's own
            // terminator then supplies the final null that ends the filter list.
            ofn.lpstrFilter = m_Filter.Replace('|', '\0') + '\0';
            // The shared WindowGeneric folder overrides any InitialDirectory set on this object;
            // only when it is empty does the dialog start in the current directory.
            if (string.IsNullOrEmpty(WindowGeneric.InitialDirectory))
            {
                m_InitialDirectory = Environment.CurrentDirectory;
            }
            else
            {
                m_InitialDirectory = WindowGeneric.InitialDirectory;
            }

            var local = m_InitialDirectory;
            ofn.lpstrInitialDir = local;
            // A 520-space buffer receives the chosen path, and nMaxFile is set to half its length,
            // 260 characters.
            var fileBuffer = new string(' ', 520);
            ofn.lpstrFile = Marshal.StringToHGlobalAuto(fileBuffer);
            ofn.nMaxFile = (fileBuffer.Length/2);
            ofn.lpstrTitle = m_Title;
            ofn.lpstrDefExt = m_DefaultExt;
            Form activeForm = Form.ActiveForm;
            ofn.hwndOwner = activeForm != null ? activeForm.Handle : IntPtr.Zero;
            m_ActiveScreen = activeForm != null ? Screen.FromControl(activeForm) : Screen.PrimaryScreen;
            // OFN_ENABLEHOOK makes the dialog call lpfnHook, and OFN_EXPLORER keeps the
            // Explorer-style dialog while it is hooked. OK is accepted only when the file and path
            // exist.
            ofn.Flags = OFN_ENABLEHOOK | OFN_EXPLORER | OFN_FILEMUSTEXIST | OFN_HIDEREADONLY | OFN_NOTESTFILECREATE | OFN_PATHMUSTEXIST;
            if (m_MultiSelect) ofn.Flags |= OFN_ALLOWMULTISELECT;
            ofn.lpfnHook = HookProc;

            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                ofn.lStructSize -= 12; // Remove the trailing fields for Win9x

            // False means either cancel or failure. CommDlgExtendedError returns 0 when the user
            // cancelled, so only real errors throw.
            bool opened = GetOpenFileName(ref ofn);
            string files = Marshal.PtrToStringAuto(ofn.lpstrFile, ofn.nMaxFile);
            Marshal.FreeHGlobal(ofn.lpstrFile);
            if (!opened)
            {
                Environment.CurrentDirectory = _currentDirectory;
                int error = CommDlgExtendedError();
                if (error != 0)
                    throw new ApplicationException("Couldn't show file open dialog - " + error);
                return false;
            }

            string[] parts = files.Split('\0');
            m_FileName = parts[0];
            if (m_MultiSelect && parts.Length > 1 && parts[1].Length > 0)
                m_FileName = Path.Combine(parts[0], parts[1]);
            // The chosen folder becomes the starting folder for every later dialog that reads
            // WindowGeneric.InitialDirectory.
            WindowGeneric.InitialDirectory = Path.GetDirectoryName(m_FileName);

            Environment.CurrentDirectory = _currentDirectory;
            return true;
        }
    }
}
