/*
 * Shows a form owned by whichever window is in the foreground at call time, and keeps the form off
 * the taskbar. The raw handle is wrapped in an IWin32Window, because Show and ShowDialog take
 * their owner in that form. Any exception is caught and its stack trace is shown in a message box,
 * so the caller never sees a failure.
 */
using System;
using System.Windows.Forms;
using Pribemex.EvmeLin.WinFormTools.Common.WinAPI;
using ToolWindows.Command.WinAPI;

namespace Pribemex.EvmeLin.WinFormTools.Common.Helper
{
	public class DialogHelper
	{

		/// <summary>
		/// Show一个窗口
		/// </summary>
		/// <param name="win"></param>
		public static void Show(Form win)
		{
			try
			{
				IntPtr parent = User32Dll.GetForegroundWindow();
				WindowHandleWrapper wrap = new WindowHandleWrapper(parent);
				win.ShowInTaskbar = false;
				win.Show(wrap);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.StackTrace);
			}
		}


		/// <summary>
		/// 模式窗体
		/// </summary>
		/// <param name="win"></param>
		public static void ShowDialog(Form win)
		{
			try
			{
				IntPtr parent = User32Dll.GetForegroundWindow();
				WindowHandleWrapper wrap = new WindowHandleWrapper(parent);
				win.ShowInTaskbar = false;
				win.ShowDialog(wrap);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.StackTrace);
			}
		}


		/// <summary>
		/// IWin32Window 包装窗口句柄
		/// </summary>
		public class WindowHandleWrapper : IWin32Window
		{
			public System.Runtime.InteropServices.HandleRef _handle;

			public IntPtr Handle { get { return this._handle.Handle; } }

			public WindowHandleWrapper(IntPtr handle)
			{
				// HandleRef pairs the raw handle with this wrapper object, and Handle reads the
				// handle back from it.
				this._handle = new System.Runtime.InteropServices.HandleRef(this, handle);
			}
		}
	}
}
