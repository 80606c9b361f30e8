/*
 * Tree view that reduces flicker by double-buffering its painting and compositing the whole
 * window.
 */
using System.Windows.Forms;

namespace Pribemex.EvmeLin.WinFormTools.Common.Control
{
	
	/// <summary>
	/// 解决TreeView刷新闪动问题
	/// </summary>
	public class NewTreeView : System.Windows.Forms.TreeView
	{
		public NewTreeView():base()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// EnableNotifyMessage must be set, or OnNotifyMessage below is never called.
			SetStyle(ControlStyles.EnableNotifyMessage, true);
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		protected override void OnNotifyMessage(Message m)
		{
			//Filter out the WM_ERASEBACKGROUND message
			if (m.Msg != 0x14)
			{
				// Every message other than the filtered one is passed to the base handler
				// unchanged.
				base.OnNotifyMessage(m);
			}
		}

		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle = cp.ExStyle | 0x02000000;// Turn on WS_EX_COMPOSITED 
				return cp;
			}
		}

		protected override void OnCreateControl()
		{
			base.OnCreateControl();
		}

	}
}
