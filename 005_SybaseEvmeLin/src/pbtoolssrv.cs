/*
 * Runs a hidden, zero-size WPF window that serves as a message endpoint for a host window whose
 * handle comes from the command line. Main parses that handle and a tool flag, builds the window
 * and starts the WPF application. Once the window has a handle, it hooks its message procedure,
 * posts that handle back to the host and creates the tool registry. The host then sends registered
 * messages and WM_COPYDATA to open tools, pass a working path or ask to close. ToolManagement maps
 * flags to views, and closing runs on a background task that posts WM_CLOSE to the host once no
 * views remain.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.IO;
using ToolWindows.Command.WinAPI;
using Pribemex.EvmeLin.WPFTools.Common;
using Pribemex.EvmeLin.WPFTools.RibbonBarGenerator;
namespace Sybase.EvmeLin
{
	internal class PBBuildDef
	{
		public static readonly string BuildInternalID = "2728";
		public const string PBDllSuffix = "";
		public static readonly Int32 MajorVersion = 19;
		public static readonly Int32 MinorRevision = 2;
		public static readonly Int32 FixesRevision = 0;
		public static readonly string VersionName = "19.0.0";
		public static readonly string AssemblyVersionString = "19.0.0.0";
		public static readonly string PBPublicKeyToken = "6e9b5029db92175f";

		/// <summary>
		/// Same value as PBPublicKeyToken, exposed under a second name.
		/// </summary>
		public static readonly string PublicKeyToken = PBPublicKeyToken;
	}
}
namespace pbtoolssrv
{
    public class ToolWindows : Window
    {
        /// <summary>
        /// Sequential layout so Marshal.PtrToStructure reads the sender's fields in declared order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public IntPtr cbData;
            public IntPtr lpData;
        }
        private const int WM_CLOSE = 0x0010;
        private const int WM_COPYDATA = 0x004A;
        /// <summary>
        /// Static so the static PostMessage, called from a background task, can reach the host
        /// window.
        /// </summary>
        private static IntPtr g_hWndPB;
        /// <summary>
        /// RegisterWindowMessage returns the same id for the same string in every process, so the
        /// host and this process agree on these ids.
        /// </summary>
        private static int WM_CUSTOM_MESSAGE_HWND = User32Dll.RegisterWindowMessage("CUSTOMMESSAGEHWND");
        private static int WM_CUSTOM_MESSAGE_OPEN = User32Dll.RegisterWindowMessage("CUSTOMMESSAGEOPEN");
        private static int WM_CUSTOM_MESSAGE_CLOSE = User32Dll.RegisterWindowMessage("CUSTOMMESSAGECLOSE");
        private static int WM_CUSTOM_MESSAGE_BROADCAST = User32Dll.RegisterWindowMessage("CUSTOMMESSAGEBROADCAST");
        private static int g_iWPFToolFlag = 0;
        public ToolWindows()
        {
            this.Title = "pbtoolssrv";
            // Zero size, no border and no taskbar entry keep the window invisible while it still
            // gets an HWND for messaging.
            this.Height = 0;
            this.Width = 0;
            this.ResizeMode = ResizeMode.NoResize;
            this.ShowInTaskbar = false;
            this.WindowStyle = System.Windows.WindowStyle.None;
        }
        public void SetPBWndFrame(int iHwnd)
        {
            g_hWndPB = (IntPtr)iHwnd;
        }
        public void SetWPFToolFlag(int iFlagTool)
        {
            g_iWPFToolFlag = iFlagTool;
        }
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // This is the first point at which the HWND exists. The hook is added before the
            // handle is posted so the host's replies are caught.
            IntPtr hwnd = new WindowInteropHelper(this).Handle;
            HwndSource source = HwndSource.FromHwnd(hwnd);
            source.AddHook(new HwndSourceHook(WpfHandleWindowMsg));
            User32Dll.PostMessage(g_hWndPB, WM_CUSTOM_MESSAGE_HWND,0, (Int32)hwnd);
            // The registry must be created before AddWPFToolObject, which uses the dictionary.
            ToolManagement.CreateToolManagement();
            ToolManagement.AddWPFToolObject(g_iWPFToolFlag);
        }
        /// <summary>
        /// Every branch except close leaves handled false, so WPF ignores the returned 1 and the
        /// message continues to default processing.
        /// </summary>
        public IntPtr WpfHandleWindowMsg(IntPtr hwnd, int msg, IntPtr wParm, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_CUSTOM_MESSAGE_OPEN)
            {
                ToolManagement.AddWPFToolObject((int)wParm);
            }
            else if (msg == WM_COPYDATA)
            {
                COPYDATASTRUCT cdata = (COPYDATASTRUCT)Marshal.PtrToStructure(lParam, typeof(COPYDATASTRUCT));
                // Reads the null-terminated string the sender placed in lpData.
                string strPBWorkPath = Marshal.PtrToStringAuto(cdata.lpData);
				// A nonzero wParam is a tool flag to open and activate. Zero means lpData carries
				// a working path.
				if ((int)wParm != 0)
				{
					ToolManagement.AddWPFToolObject((int)wParm);
                    IView objView = ToolManagement.GetWPFToolObject((int)wParm);
                    if (objView != null)
                    {
                        objView.IsActive = true;
                    }
				}
				else
				{
					// An existing path goes to the flag-1 view if it is open, or otherwise becomes
					// the process current directory. A missing directory is ignored.
					IView objView = ToolManagement.GetWPFToolObject(1);
					DirectoryInfo objWorkPath = new DirectoryInfo(strPBWorkPath);
					if (objWorkPath.Exists)
					{
						if (objView != null)
						{
							objView.OnSendMessage("Path",strPBWorkPath);
						}
						else
						{
							Environment.CurrentDirectory = strPBWorkPath;
						}
					}
				}
            }
            else if (msg == WM_CUSTOM_MESSAGE_CLOSE)
            {                
                // Handled is set so the sender gets the result: 0 when no tool is open, 9 when
                // closing has started in the background.
                handled = true; 				

                if (!ToolManagement.SelectStatus())
                {
                    return IntPtr.Zero;
                }
                return (IntPtr)9;
            }
            else if (msg == WM_CUSTOM_MESSAGE_BROADCAST)
            {
                User32Dll.SendMessage(g_hWndPB, WM_CUSTOM_MESSAGE_BROADCAST, 0, 0);
                // The window closes when the last Win32 error after the send is above zero.
                int error = Marshal.GetLastWin32Error();
                if (error > 0)
                {
                    this.Close();
                }
            }
            return (IntPtr)(1);
        }
        public static void PostMessage()
        {
            User32Dll.PostMessage(g_hWndPB, WM_CLOSE, 0, 0);
        }
    }
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            int iHwndPB = 0, iFlagTool = 0;
            string[] arrArgs = Environment.GetCommandLineArgs();
             if (arrArgs.Length > 1)
            {
                // A failed parse leaves the value at 0.
                int.TryParse(arrArgs[0], out iHwndPB);
                int.TryParse(arrArgs[1], out iFlagTool);
                // Flag 1 with a third argument that names an existing directory sets the current
                // directory before any tool opens.
                if (1 == iFlagTool && arrArgs.Length > 2)
                {
                    DirectoryInfo objWorkPath = new DirectoryInfo(arrArgs[2]);
                    if (objWorkPath.Exists)
                    {
                        Environment.CurrentDirectory = arrArgs[2];
                    }
                }
            }

            //设置当前控制项统一UI
            System.Windows.Forms.Application.EnableVisualStyles();
            //渲染模式
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            System.Windows.Application app = new System.Windows.Application();
            
            // The owner is set before the window is created.
            WindowGeneric.EvmeLinOwner = (IntPtr)iHwndPB;
            ToolWindows window = new ToolWindows();
            window.SetPBWndFrame(iHwndPB);
            window.SetWPFToolFlag(iFlagTool);
            app.Run(window);
        }
    }
    public static class ToolManagement
    {
        private static Dictionary<int, IView> ToolManagementObject;
        public static void CreateToolManagement()
        {
            ToolManagementObject = new Dictionary<int, IView>();
        }
        public static void AddWPFToolObject(int iFlagTool)
        {
            // Only flag 1 creates a view. A repeat request for an open flag and every other flag
            // do nothing.
            if (!ToolManagementObject.ContainsKey(iFlagTool) && 1 == iFlagTool)
            {
                RibbonBarGeneratorReal objRibbonTool = new RibbonBarGeneratorReal();
                ToolManagementObject.Add(iFlagTool, objRibbonTool);
                // Subscribing lets a view drop itself from the registry when it exits.
                objRibbonTool.ExitEvent += OnViewExit;
                objRibbonTool.Open();
            }
        }
        public static IView GetWPFToolObject(int iFlagTool)
        {
            if (ToolManagementObject.ContainsKey(iFlagTool))
            {
                return ToolManagementObject[iFlagTool];
            }
            return null;
        }
        public static void OnViewExit(object sender)
        {
            // With no match, FirstOrDefault yields key 0, which is not in the registry unless 0
            // was added, so the delete does nothing.
            var entry = ToolManagementObject.FirstOrDefault(item => item.Value == sender);
            DeleteWPFToolObject(entry.Key);
        }
        public static void DeleteWPFToolObject(int iFlagTool)
        {
            if (ToolManagementObject.ContainsKey(iFlagTool))
            {
                ToolManagementObject.Remove(iFlagTool);
            }
        }
        public static bool SelectStatus()
        {
            bool bReturn = false;
            if (ToolManagementObject.Count > 0)
            {
                // CloseType stays 1 while the background close runs and returns to 0 when it ends.
                WindowGeneric.CloseType = 1;
                Task.Factory.StartNew(() => { CloseAllWPFTools(); WindowGeneric.CloseType = 0; });
                bReturn = true;
            }
            return bReturn;
        }
        public static void CloseAllWPFTools()
        {
            // The dictionary is touched only on the UI thread through Dispatcher.Invoke. Keys are
            // copied first because closing a view can fire ExitEvent and remove entries.
            int[] arrFlags = (int[])System.Windows.Application.Current.Dispatcher.Invoke(new Func<int[]>(() => ToolManagementObject.Keys.ToArray()));
            foreach (var iFlag in arrFlags)
            {
                System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => 
                {
                    IView objView;
                    // TryGetValue covers entries already removed by an earlier close.
                    if (ToolManagementObject.TryGetValue(iFlag, out objView))
                    {
                        objView.Close();
                    }
                }));
            }
            bool bEmpty = (bool)System.Windows.Application.Current.Dispatcher.Invoke(new Func<bool>(() => ToolManagementObject.Count == 0));
            // The host gets WM_CLOSE only if every view actually left the registry. If any view
            // stays open, nothing is posted.
            if (bEmpty)
            {
                ToolWindows.PostMessage();
            }
        }
    }
}
