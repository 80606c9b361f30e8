using System;
using System.Runtime.InteropServices;

namespace ToolWindows.Command.WinAPI
{
	internal class User32Dll
	{
		[DllImport("user32.dll", SetLastError = true)]
		public static extern int RegisterWindowMessage(string str);
		[DllImport("user32.dll")]
		public static extern IntPtr SendMessage(IntPtr hwnd, UInt32 msg, IntPtr wParam, IntPtr lParam);
		[DllImport("user32.dll", SetLastError = true)]
		public static extern IntPtr SendMessage(IntPtr hwnd, int msg, int wParam, int lParam);
		[DllImport("user32.dll")]
		public static extern int PostMessage(IntPtr hwnd, Int32 wMsg, int wParam, int lParam);
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern IntPtr SendMessage(IntPtr hWnd, UInt32 msg, int wParam, int lParam);
		[DllImport("user32.dll")]
		public static extern IntPtr GetForegroundWindow();
		[DllImport("user32.dll")]
		public static extern int MessageBox(int hWnd, String strText, String strCaption, int type);
	}
    internal delegate IntPtr HookProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
}
