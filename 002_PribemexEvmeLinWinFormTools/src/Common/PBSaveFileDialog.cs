using Pribemex.EvmeLin.WinFormTools.ImageSelector;
using Pribemex.EvmeLin.WPFTools.Common;
using System;
using System.IO;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Text;

namespace Pribemex.EvmeLin.WinFormTools.Common
{
    public class PBSaveFileDialog
    {
        #region "member fields"
        private string m_Filter = "";
        private string m_DefaultExt = "";
        private string m_FileName = "";
        private string m_Initiafile = "TextFile";
        private string _currentDirectory = System.Environment.CurrentDirectory;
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
        private const int WM_NOTIFY = 0x004E;

        private const int CBS_DROPDOWNLIST = 0x0003;
        private const int CBS_HASSTRINGS = 0x0200;
        private const int CB_ADDSTRING = 0x0143;
        private const int CB_SETCURSEL = 0x014E;
        private const int CB_GETCURSEL = 0x0147;
        private const int CB_RESETCONTENT = 0x014B;
        private const int CB_SETITEMDATA = 0x0151;

        private const uint WS_VISIBLE = 0x10000000;
        private const uint WS_CHILD = 0x40000000;
        private const uint WS_TABSTOP = 0x10000;

        private int m_LabelHandle;
        private int m_ComboHandle;

        private Screen m_ActiveScreen;

        private EncodingType m_EncodingType;

        private string m_InitialDirectory;
        private string m_Title;
        private const int CDN_FILEOK = (-606);
        #endregion
        #region API
        /// <summary>
        /// the GetOpenFileName and GetSaveFileName functions create an Open or Save As
        /// common dialog box that lets the user specify the drive, directory, and the
        /// name of a file to open
        /// </summary>
        /// <param name="openfilename">pointer to an OPENFILENAME structure that contains 
        /// information used to initialize the dialog box.</param>
        [DllImport("Comdlg32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        static extern bool GetSaveFileName([In, Out] ref OPENFILENAME openfilename);
        /// <summary>
        /// the CommDlgExtendedError function returns an extended error value, which 
        /// is the value returned by a common dialog handler.
        /// </summary>
        [DllImport("Comdlg32.dll")]
        private static extern int CommDlgExtendedError();
        /// <summary>
        /// The SetWindowPos function changes the size, position, and Z order of a child, 
        /// pop-up, or top-level window. 
        /// </summary>
        /// <param name="hWnd">Windows handle to the window</param>
        /// <param name="hWndInsertAfter">Placement-order handle.</param>
        /// <param name="X">Specifies the new position of the left side of the window, in client coordinates.</param>
        /// <param name="Y">Specifies the new position of the top of the window, in client coordinates.</param>
        /// <param name="cx">Specifies the new width of the window, in pixels.</param>
        /// <param name="cy">Specifies the new height of the window, in pixels.</param>
        /// <param name="uFlags">Window sizing and positioning flags.</param>
        /// <returns></returns>
        [DllImport("user32.dll")]
        private static extern bool SetWindowPos(int hWnd, int hWndInsertAfter, int X, int Y, int cx, int cy, uint uFlags);

        /// <summary>
        /// the GetWindowRect function retrieves the dimensions of the bounding rectangle of the specified window. 
        /// The dimensions are given in screen coordinates that are relative to the upper-left corner of the screen.
        /// </summary>
        /// <param name="hWnd">Windows handle</param>
        /// <param name="lpRect">pointer to a Rect structure that receives the screen coordinates of the upper-left and lower-right corners of the window</param>
        [DllImport("user32.dll")]
        private static extern bool GetWindowRect(int hWnd, ref RECT lpRect);
        /// <summary>
        /// the GetParent function retrieves a handle to the specified window's parent or owner.
        /// </summary>
        /// <param name="hWnd">Windows handle that identifies the window whose parent window handle is to be retrieved</param>
        [DllImport("user32.dll")]
        private static extern int GetParent(int hWnd);

        /// <summary>
        /// the SetWindowText function changes the text of the specified window's title bar
        /// </summary>
        /// <param name="hWnd">Windows handle of the window or control whose text is to be changed</param>
        /// <param name="lpString">pointer to a null-terminated string to be used as the new title or control text</param>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool SetWindowText(int hWnd, string lpString);
        /// <summary>
        /// SendMessage sends a message to a determined Window
        /// </summary>
        /// <param name="hWnd">Windows handle </param>
        /// <param name="Msg">Message</param>
        /// <param name="wParam">first message parameter</param>
        /// <param name="lParam">second message parameter</param>
        [DllImport("user32.dll")]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, int lParam);
        /// <summary>
        /// SendMessage sends a message to a determined Window
        /// </summary>
        /// <param name="hWnd">Windows handle </param>
        /// <param name="Msg">Message</param>
        /// <param name="wParam">first message parameter</param>
        /// <param name="lParam">second message parameter</param>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(int hWnd, int Msg, int wParam, string lParam);
        /// <summary>
        /// The DestroyWindow function destroys the specified window. 
        /// </summary>
        /// <param name="hwnd"> handle to the window to be destroyed.</param>
        [DllImport("user32.dll")]
        private static extern bool DestroyWindow(int hwnd);
        /// <summary>
        /// the GetDlgItem function retrieves a control in a dialog box.
        /// </summary>
        /// <param name="hDlg">Window handle</param>
        /// <param name="nIDDlgItem">Identifier of the item to retrieve</param>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetDlgItem(int hDlg, int nIDDlgItem);
        /// <summary>
        /// the CreateWindowEx function creates an overlapped, pop-up, or child window with an extended window style
        /// </summary>
        /// <param name="dwExStyle">Windows extended style</param>
        /// <param name="lpClassName">Class name</param>
        /// <param name="lpWindowName">Window name</param>
        /// <param name="dwStyle">Windows style</param>
        /// <param name="x">Horizontal position</param>
        /// <param name="y">Vertical position</param>
        /// <param name="nWidth">Width</param>
        /// <param name="nHeight">Height</param>
        /// <param name="hWndParent">Parent window handle</param>
        /// <param name="hMenu">Menu handle</param>
        /// <param name="hInstance">Windows instance</param>
        /// <param name="lpParam">Params</param>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int CreateWindowEx(int dwExStyle, string lpClassName, string lpWindowName, uint dwStyle, int x, int y, int nWidth, int nHeight, int hWndParent, int hMenu, int hInstance, int lpParam);
        /// <summary>
        /// the ScreenToClient function converts the screen coordinates of a specified point 
        /// on the screen to client-area coordinates.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(int hWnd, ref POINT lpPoint);
        public Encoding ConvertEncoding(EncodingType encoding)
        {
            switch (encoding)
            {
                case EncodingType.EncodingANSI:
                    return Encoding.Default;
                case EncodingType.EncodingUTF16LE:
                    return System.Text.Encoding.Unicode;
                case EncodingType.EncodingUTF8:
                    return System.Text.Encoding.UTF8;
                case EncodingType.EncodingUTF16BE:
                    return System.Text.Encoding.BigEndianUnicode;
            }
            return null;
        }

        #endregion
        #region "API structures"
        /// <summary>
        /// defines the notification message header and consists of information about a notification message.
        /// </summary>
        private struct NMHDR
        {
            /// <summary>
            /// A window handle to the window that is the logical parent of the common control sending the message.
            /// </summary>
            public int HwndFrom;
            /// <summary>
            /// An identifier for the control sending the message
            /// </summary>
            public int IdFrom;
            /// <summary>
            /// The control-defined notification code. For controls that use standard notification codes, see the 
            /// page for the NM_OUTOFMEMORY notification code.
            /// </summary>
            public int Code;
        }
        /// <summary>
        /// The OPENFILENAME structure contains information that the GetOpenFileName and 
        /// GetSaveFileName functions use to initialize an Open or Save As common dialog box. 
        /// After the user closes the dialog box, the system returns information about the 
        /// user's file selection in this structure.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct OPENFILENAME
        {
            /// <summary>
            /// Specifies the length, in bytes, of the structure
            /// </summary>
            public int lStructSize;

            /// <summary>
            /// Handle to the window that owns the dialog box
            /// </summary>
            public IntPtr hwndOwner;

            /// <summary>
            /// Handle to a data template. Examples for it are dialog box 
            /// template, a string table resource containing the dialog box 
            /// template name, or an RT_DIALOG resource identifier.
            /// </summary>
            public int hInstance;

            /// <summary>
            /// Pointer to a buffer containing pairs of null-terminated filter strings. 
            /// The buffer must end with two NULL characters.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrFilter;

            /// <summary>
            /// Pointer to a static buffer that contains a pair of null-terminated filter 
            /// strings for preserving the filter pattern chosen by the user.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrCustomFilter;

            /// <summary>
            /// Specifies the size, in chars, of the buffer to which the lpstrCustomFilter 
            /// member points.
            /// </summary>
            public int nMaxCustFilter;

            /// <summary>
            /// Specifies the 1-based index of the currently selected filter description 
            /// string and filter pattern string in the buffer to which the lpstrFilter 
            /// member points.
            /// </summary>
            public int nFilterIndex;

            /// <summary>
            /// Pointer to a buffer that contains a file name used to initialize the 
            /// File Name edit control
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrFile;

            /// <summary>
            /// Size, in chars, of the buffer pointed to by the lpstrFile member.
            /// </summary>
            public int nMaxFile;

            /// <summary>
            /// Pointer to a buffer that receives the file name and extension without 
            /// path information.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrFileTitle;

            /// <summary>
            /// Size, in chars, of the buffer pointed to by the lpstrFileTitle member.
            /// </summary>
            public int nMaxFileTitle;

            /// <summary>
            /// Pointer to a null-terminated string that specifies the initial file folder.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrInitialDir;

            /// <summary>
            /// Pointer to a null-terminated string to be placed in the title bar of the dialog box.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrTitle;

            /// <summary>
            /// Set of bit flags that you can use to initialize the dialog box
            /// </summary>
            public int Flags;

            /// <summary>
            /// Zero-based offset, in TCHARs, from the beginning of the path to the file name 
            /// in the string pointed to by the lpstrFile member.
            /// </summary>
            public Int16 nFileOffset;

            /// <summary>
            /// Zero-based offset, in TCHARs, from the beginning of the path to the file name 
            /// extension in the string pointed to by the lpstrFile member.
            /// </summary>
            public Int16 nFileExtension;

            /// <summary>
            /// Pointer to a null-terminated string that is used to append a default 
            /// extension to a file name.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpstrDefExt;

            /// <summary>
            /// Application-defined data that the system passes to the hook procedure 
            /// identified by the lpfnHook member
            /// </summary>
            public int lCustData;

            /// <summary>
            /// Pointer to a hook procedure that can process messages intended for the 
            /// dialog box.
            /// </summary>
            public OFNHookProcDelegate lpfnHook;

            /// <summary>
            /// Pointer to a null-terminated string that names a dialog template 
            /// resource in the module identified by the hInstance member.
            /// </summary>
            [MarshalAs(UnmanagedType.LPTStr)]
            public string lpTemplateName;

            /// <summary>
            /// Not used
            /// </summary>
            public int pvReserved;

            /// <summary>
            /// Not used
            /// </summary>
            public int dwReserved;

            /// <summary>
            /// Set of bit flags that you can use to initialize the dialog box
            /// </summary>
            public int FlagsEx;
        }
        /// <summary>
        /// Contains the x- and y- coordinates of a point.
        /// </summary>
        private struct POINT
        {
            /// <summary>
            /// Specifies the x-coordinate of a point.
            /// </summary>
            public int X;
            /// <summary>
            /// Specifies the y-coordinate of a point.
            /// </summary>
            public int Y;
        }
        /// <summary>
        /// Contains the dimensions of a rectangle
        /// </summary>
        private struct RECT
        {
            /// <summary>
            /// Specifies the x-coordinate of the upper-left corner of the rectangle.
            /// </summary>
            public int Left;
            /// <summary>
            /// Specifies the y-coordinate of the upper-left corner of the rectangle
            /// </summary>
            public int Top;
            /// <summary>
            /// Specifies the x-coordinate of the lower-right corner of the rectangle.
            /// </summary>
            public int Right;
            /// <summary>
            /// Specifies the y-coordinate of the lower-right corner of the rectangle.
            /// </summary>
            public int Bottom;
        }
        #endregion

        //Delegate for the common file dialog hook procedure
        private delegate int OFNHookProcDelegate(int hdlg, int msg, int wParam, int lParam);



        /// <summary>
        /// custom hook procedure that centers the dialog, adds an encoding label and combo box
        /// and reads the selected encoding when the user confirms the dialog
        /// </summary>
        /// <param name="hdlg">handle to the dialog box window.</param>
        /// <param name="msg">message identifier.</param>
        /// <param name="wParam">msg-specific message parameter.</param>
        /// <param name="lParam">msg-specific message parameter.</param>
        private int HookProc(int hdlg, int msg, int wParam, int lParam)
        {
            switch (msg)
            {
                default:
                    break;
                case WM_INITDIALOG:
                    {
                        Rectangle dialogScreenBounds;
                        dialogScreenBounds = m_ActiveScreen.Bounds;
                        RECT rc = new RECT();
                        int parent = GetParent(hdlg);
                        GetWindowRect(parent, ref rc);
                        int x = (dialogScreenBounds.Right+dialogScreenBounds.Left- (rc.Right - rc.Left)) / 2;
                        int y = (dialogScreenBounds.Bottom+dialogScreenBounds.Top - (rc.Bottom - rc.Top)) / 2;
                        //Center the dialog on the screen and make room for the encoding controls
                        SetWindowPos(parent, 0, x, y, rc.Right - rc.Left, rc.Bottom - rc.Top + 32, SWP_NOZORDER);

                        int btnSave;
                        int ebFilename;

                        btnSave = GetDlgItem(parent, 1148);
                        IntPtr itemdata = Marshal.AllocHGlobal(0);
                        SendMessage(btnSave, CB_SETITEMDATA, itemdata.ToInt32(), 1);
                        Marshal.FreeHGlobal(itemdata);

                        ebFilename = GetDlgItem(parent, 1089);
                        RECT rect = new RECT();
                        GetWindowRect(ebFilename, ref rect);
                        POINT ptLeftTop = new POINT();
                        ptLeftTop.X = rect.Left;
                        ptLeftTop.Y = rect.Bottom;
                        ScreenToClient(parent, ref ptLeftTop);
                        int htxtLabel = CreateWindowEx(0, "STATIC", "mylabel", WS_CHILD | WS_VISIBLE | WS_TABSTOP, ptLeftTop.X, ptLeftTop.Y + 12, 200, 100, parent, 0, 0, 0);
                        SetWindowText(htxtLabel, "&Encoding:");

                        int font = SendMessage(ebFilename, WM_GETFONT, 0, 0);
                        SendMessage(htxtLabel, WM_SETFONT, font, 0);

                        int cbFiletype;

                        cbFiletype = GetDlgItem(parent, 1136);
                        rect = new RECT();
                        GetWindowRect(cbFiletype, ref rect);
                        ptLeftTop = new POINT();
                        ptLeftTop.X = rect.Left;
                        ptLeftTop.Y = rect.Bottom;
                        ScreenToClient(parent, ref ptLeftTop);
                        POINT ptRightBottom = new POINT();
                        ptRightBottom.X = rect.Right;
                        ptRightBottom.Y = rect.Top;
                        ScreenToClient(parent, ref ptRightBottom);
                        int hpb = CreateWindowEx(0, "ComboBox", "mycombobox", (uint)(WS_CHILD | WS_VISIBLE | WS_TABSTOP | CBS_HASSTRINGS | CBS_DROPDOWNLIST), ptLeftTop.X, ptLeftTop.Y + 8, ptRightBottom.X-ptLeftTop.X, 100, parent, 0, 0, 0);
                        SendMessage(hpb, WM_SETFONT, font, 0);
                        SendMessage(hpb, CB_ADDSTRING, 0, "EncodingANSI");
                        SendMessage(hpb, CB_ADDSTRING, 0, "EncodingUTF16LE");
                        SendMessage(hpb, CB_ADDSTRING, 0, "EncodingUTF8");
                        SendMessage(hpb, CB_ADDSTRING, 0, "EncodingUTF16BE");
                        SendMessage(hpb, CB_SETCURSEL, 2, 0);
                        m_LabelHandle = htxtLabel;
                        m_ComboHandle = hpb;
                        break;
                    }
                case WM_DESTROY:
                    if (m_ComboHandle!=0) {
                        DestroyWindow(m_ComboHandle);
                    }
                    if (m_LabelHandle != 0)
                    {
                        DestroyWindow(m_LabelHandle);
                    }
                    break;
                case WM_NOTIFY:
                    //User has pressed the OK button in the dialog
                    NMHDR nmhdr = (NMHDR)Marshal.PtrToStructure(new IntPtr(lParam), typeof(NMHDR));
                    if (nmhdr.Code == CDN_FILEOK)
                    {
                        m_EncodingType = (EncodingType)SendMessage(m_ComboHandle, CB_GETCURSEL, 0, 0);
                    }
                    break;
            }
            return 0;
        }
        #region "UI and behavior"

        /// <summary>
        /// Get/Set the default file extension
        /// </summary>
        public string DefaultExt
        {
            get
            {
                return m_DefaultExt;
            }
            set
            {
                m_DefaultExt = value;
            }
        }
        /// <summary>
        /// Gets/Sets the file name filter
        /// </summary>
        public string Filter
        {
            get
            {
                return m_Filter;
            }
            set
            {
                m_Filter = value;
            }
        }
        /// <summary>
        /// Get/Set the file name
        /// </summary>
        public string FileName
        {
            get
            {
                return m_FileName;
            }
            set
            {
                m_FileName = value;
            }

        }
        /// <summary>
        /// Get/Set the initial directory
        /// </summary>
        public string InitialDirectory
        {
            get
            {
                return m_InitialDirectory;
            }
            set
            {
                m_InitialDirectory = value;
            }
        }
        /// <summary>
        /// Get/Set the initial title
        /// </summary>
        public string Title
        {
            get
            {
                return m_Title;
            }
            set
            {
                m_Title = value;
            }
        }
        /// <summary>
        /// Get/Set the initial file
        /// </summary>
        public string Initiafile
        {
            get
            {
                return m_Initiafile;
            }
            set
            {
                m_Initiafile = value;
            }
        }

        /// <summary>
        /// Get/Set the Encoding
        /// </summary>
        public EncodingType EncodingType
        {
            get
            {
                return m_EncodingType;
            }
            set
            {
                m_EncodingType = value;
            }

        }
        /// <summary>
        /// show the dialog and get the file name information
        /// </summary>
        public bool? ShowDialog()
        {
            OPENFILENAME ofn;
            ofn=new OPENFILENAME();
            ofn.lStructSize = Marshal.SizeOf(ofn);

            ofn.lpstrFilter = m_Filter.Replace('|', '\0') + '\0';

            if (string.IsNullOrEmpty(WindowGeneric.InitialDirectory))
            {
                m_InitialDirectory = System.Environment.CurrentDirectory;
            }
            else
            {
                m_InitialDirectory = WindowGeneric.InitialDirectory;
            }
           
            var new_initialfile = m_InitialDirectory + @"\" + m_Initiafile;
            for (int i = 1; i < 1000; i++)
            {
                var check_file_latest = new_initialfile + i + m_DefaultExt;
                var check_file_latest_info = new FileInfo(check_file_latest);
                if (!check_file_latest_info.Exists)
                {
                    new_initialfile = new_initialfile + i;
                    break;
                }
            }
            ofn.lpstrFile = new_initialfile + new String(' ', 512);
            ofn.nMaxFile = ofn.lpstrFile.Length;
            ofn.lpstrFileTitle = Path.GetFileName(new_initialfile) + new String(' ', 512);
            ofn.nMaxFileTitle = ofn.lpstrFileTitle.Length;
            ofn.lpstrTitle = m_Title;
            ofn.lpstrDefExt = m_DefaultExt;
         
            Form activeForm = Form.ActiveForm;
            ofn.hwndOwner = activeForm != null ? activeForm.Handle : IntPtr.Zero;
            m_ActiveScreen = activeForm != null ? Screen.FromControl(activeForm) : Screen.PrimaryScreen;
            ofn.Flags =OFN_OVERWRITEPROMPT|OFN_NOTESTFILECREATE|OFN_PATHMUSTEXIST|OFN_HIDEREADONLY|OFN_ENABLEHOOK;
            ofn.lpfnHook = new OFNHookProcDelegate(HookProc);
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                ofn.lStructSize = ofn.lStructSize - 12;
            }

            if (GetSaveFileName(ref ofn) == true)
            {
                m_FileName = ofn.lpstrFile;
                string directory = Path.GetDirectoryName(m_FileName);
                WindowGeneric.InitialDirectory = directory;
                Environment.CurrentDirectory = _currentDirectory;
                return true;
            }
            else
            {
                Environment.CurrentDirectory = _currentDirectory;
                int retVal = CommDlgExtendedError();
                if (retVal != 0)
                {
                    throw new System.ApplicationException("Couldn't show file open dialog - " + retVal);
                }
                return false;
            }
        }
        #endregion
    }
}
