/*
 * Embeds a native ribbon bar control in WPF through HwndHost. BuildWindowCore creates an outer
 * static child window, registers a window class, creates an inner child from it, and asks
 * RibbonBarAPI to create the ribbon in that inner window. DestroyWindowCore releases the ribbon
 * before destroying the window. Setting XmlContext, or the Loaded event, imports the XML and
 * stores the ribbon's best height, scaled from device pixels, in RibbonBarHeight. WndProc keeps
 * the inner window sized to the outer one, and every ribbon call checks _hRibbonBar first, so
 * calls without a ribbon do nothing or throw.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.Windows.Media;
using System.Runtime.InteropServices;
using Pribemex.EvmeLin.WPFTools.Common.WinAPI;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
	/// <summary>
	/// Description of RibbonBarHost.
	/// </summary>
	public class RibbonBarHost : HwndHost
	{
		/// <summary>
		/// Starts at 113 and is overwritten by each successful XML load.
		/// </summary>
		public static readonly DependencyProperty RibbonBarHeightProperty =
			DependencyProperty.Register("RibbonBarHeight",
		                            typeof(Int32),
		                            typeof(RibbonBarHost),
		                            new FrameworkPropertyMetadata(
		                            113, FrameworkPropertyMetadataOptions.AffectsRender
		) );
		/// <summary>
		/// Last XML handed to the change callback; RefreshLoad replays it.
		/// </summary>
		private String _strLastXML="";
	    public static readonly DependencyProperty XmlContextProperty = DependencyProperty.Register(
			"XmlContext",
			typeof(string),
			typeof(RibbonBarHost),
			new System.Windows.PropertyMetadata("", XmlContextChangedCallback));
	    /// <summary>
	    /// Only string values are loaded; a null value passes neither type test and leaves
	    /// everything unchanged. _strLastXML is stored even when the load was skipped because no
	    /// ribbon existed yet.
	    /// </summary>
	    private static void XmlContextChangedCallback(DependencyObject d,DependencyPropertyChangedEventArgs e)
	    {
	    	if(d is RibbonBarHost)
	    	{
    			RibbonBarHost ribbonBarHost =   d as RibbonBarHost;
				if(e.NewValue is String)
				{
					String xml = e.NewValue as String;
		    		ribbonBarHost.LoadRibbonBar(xml);
		    		ribbonBarHost._strLastXML = xml;
				}
	    	}
	    }
	    public Int32 RibbonBarHeight
		{
			get { return (Int32)GetValue(RibbonBarHeightProperty); }
			set { SetValue(RibbonBarHeightProperty, value); }
		}
	    public String XmlContext
		{
			get { return (String)GetValue(XmlContextProperty); }
			set { SetValue(XmlContextProperty, value); }
		}
        public void RefreshLoad()
        {
            LoadRibbonBar(_strLastXML);
        }                            
        /// <summary>
        /// TransformFromDevice.M22 converts device pixels into WPF units. At 144 DPI it is 96/144,
        /// so a best height of 170 device pixels becomes 113. Without a presentation source the
        /// factor stays 1. Errors are shown in a message box and not passed on.
        /// </summary>
        public void LoadRibbonBar(String xml)
        {
			try
			{
				if (_hRibbonBar != IntPtr.Zero)
				{
					PresentationSource source = PresentationSource.FromVisual(this);
					Double dpiscaleX=1.0,dpiscaleY=1.0;
					if(source!=null)
					{
						if(source.CompositionTarget!=null)
						{
							dpiscaleX = source.CompositionTarget.TransformFromDevice.M11;
							dpiscaleY = source.CompositionTarget.TransformFromDevice.M22;
						}
					}
					RibbonBarAPI.ImportXML(_hRibbonBar, xml);
				    Int32 bestHeight = RibbonBarAPI.GetBestHeight(_hRibbonBar);	
				    this.RibbonBarHeight = (Int32)(bestHeight*dpiscaleY);
				}
			}catch(System.Exception e)
			{
				MessageBox.Show(e.Message);
			}
        }
        /// <summary>
        /// Exports to JSON.
        /// </summary>
        /// <param name="fileName">the name of export file</param>
        /// <param name="encode">the encoding type of the export file.</param>
        public void ExprotToJson(String fileName,Int32 encode)
        {
			try
			{
				if (_hRibbonBar != IntPtr.Zero)
				{
					RibbonBarAPI.SaveToJSONFile(_hRibbonBar, fileName, encode);
				}
			}catch(System.Exception e)
			{
				MessageBox.Show(e.Message);
			}
        }
        /// <summary>
        /// Loads the RibbonBar from JSON data.
        /// </summary>
        /// <param name="pJsonData">the JSON string.</param>
        /// <returns>
        /// true if the RibbonBar is loaded successfully, otherwise, false
        /// </returns>
        public Int32 LoadRibbonBarFromJson(String pJsonData)
        {
        	try
			{
				if (_hRibbonBar != IntPtr.Zero)
				{
					return RibbonBarAPI.ImportJSON(_hRibbonBar, pJsonData);
				}else
				{
					throw new Exception("RibbonBar Error");
				}
			}catch(System.Exception e)
			{
				throw e;
			}
        }
        /// <summary>
        /// Return XML string
        /// </summary>
        /// <returns></returns>
        public String ExprotToXmlString()
        {
        	try
			{
				if (_hRibbonBar != IntPtr.Zero)
				{
					IntPtr p = RibbonBarAPI.ExprotXML(_hRibbonBar,2);
				    String result = System.Runtime.InteropServices.Marshal.PtrToStringAuto(p);
				    RibbonBarAPI.ReleaseString(p);
				    return result;
				}else
				{
					throw new Exception("RibbonBar ExprotToXmlString Error");
				}
			}catch(System.Exception e)
			{
				throw e;
			}
        }
		/// <summary>
		/// Handle of the inner window created from the registered class. The ribbon is created
		/// inside it, and the sizing and redraw calls target it.
		/// </summary>
		private IntPtr _hwndListBox;
		public IntPtr HwndListBox
		{
			get { return _hwndListBox; }
			private set { _hwndListBox=value; }
		}
        /// <summary>
        /// Zero until BuildWindowCore creates the ribbon, and zero again after DestroyWindowCore.
        /// </summary>
        public IntPtr HwndRibbonBar
        {
        	get { return _hRibbonBar; }
        }
        #region RibbonBarHost
        private IntPtr _hwndHost;
		private IntPtr _hRibbonBar;
		private readonly String _registerName = "PRIBEMEXRibbonBarHost";
		private int _hostHeight;
		private int _hostWidth;
		private int _staticHeight;
		private int _staticWidth;
		#endregion
        #region  Constructor
        /// <summary>
        /// 800 by 120 is only the size used to create the windows; WM_SIZE replaces it.
        /// </summary>
        public RibbonBarHost()
        {
        	this.Loaded+=new RoutedEventHandler(this.HostLoadedEvent);
        	this._hostHeight = 120;
			this._hostWidth = 800;
        }
        #endregion
        /// <summary>
        /// Loads the current XmlContext once the element is loaded, covering a value that was set
        /// before the ribbon existed.
        /// </summary>
        public void HostLoadedEvent(object sender, RoutedEventArgs e)
        {
        	LoadRibbonBar(XmlContext);
        }
        #region Get LOWORD HIWORD
        /// <summary>
        /// WM_SIZE packs the client width in the low 16 bits of lParam and the height in the high
        /// bits, so 0x00780320 gives width 800 and height 120.
        /// </summary>
        private UInt32 GetLOWORD(IntPtr param)
		{
			uint ret = (uint)(int)(IntPtr)param; ret &= 0x0000FFFF;return ret;
		}
        private UInt32 GetHIWORD(IntPtr param)
		{uint ret = (uint)(int)(IntPtr)param;   ret>>=16;            return ret;}
        #endregion
		/// <summary>
		/// Centres the inner window. Callers always set the inner size equal to the host size
		/// first, so the result is 0, 0.
		/// </summary>
		private void GetWindowPos(ref int x, ref int y)
		{
				x = (_hostWidth - _staticWidth)/2;
				y = (_hostHeight - _staticHeight)/2;
		}
	    /// <summary>
	    /// Hands WPF the outer static window in every path, including after a failed registration
	    /// or inner window creation. Those failures leave _hRibbonBar at zero.
	    /// </summary>
	    protected override HandleRef BuildWindowCore(HandleRef hwndParent)
	    {
	    	try
			{
				this._hwndListBox = IntPtr.Zero;
	    		_hwndHost = IntPtr.Zero;
	            _hwndHost = User32Dll.CreateWindowEx(
					0, "static", "",
					(int)(
						WindowStyles.CLIPCHILDREN|
						WindowStyles.CLIPSIBLINGS|
						WindowStyles.VISIBLE|
						WindowStyles.CHILD
					),
					0, 0, _hostWidth, _hostHeight, hwndParent.Handle,
					(IntPtr)2,
	                IntPtr.Zero, 0);
				
				Int32 x = 0, y = 0;
				_staticHeight = this._hostHeight;
				_staticWidth = this._hostWidth;
				GetWindowPos(ref x, ref y);

				IntPtr hInstance = RegisterWindows.Register(this._registerName);
				if (hInstance == IntPtr.Zero)
				{
					if (this._hwndListBox == IntPtr.Zero)
						return new HandleRef(this, this._hwndHost);
				}

				this._hwndListBox = User32Dll.CreateWindowEx(
					0,_registerName,
					"",
					(int)(
						WindowStyles.CLIPCHILDREN|
						WindowStyles.CLIPSIBLINGS|
					    WindowStyles.VISIBLE|
						WindowStyles.CHILD
					),
					x, y, _staticWidth, _staticHeight, _hwndHost,
	                IntPtr.Zero,
	                hInstance,
	                IntPtr.Zero);

				if (this._hwndListBox == IntPtr.Zero)
					return new HandleRef(this, this._hwndHost);
				
				_hRibbonBar = RibbonBarAPI.CreateRibbonBarForEditor(this.HwndListBox);
				
	            return new HandleRef(this, _hwndHost);
			}catch(System.Exception e)
			{
				MessageBox.Show(e.Message);
				return new HandleRef(this, _hwndHost);
			}
	    }
	    /// <summary>
	    /// The ribbon is released and its handle zeroed before the window goes away, so later loads
	    /// and exports do nothing or throw.
	    /// </summary>
	    protected override void DestroyWindowCore(HandleRef hwnd)
	    {
			RibbonBarAPI.ReleaseRibbonBar(this._hRibbonBar);
			this._hRibbonBar = IntPtr.Zero;
	    	User32Dll.DestroyWindow(hwnd.Handle);
	    }
	    /// <summary>
		/// Set whether the window redraws.
		/// </summary>
		/// <param name="bl">true:redraw on;false:redraw off</param>
		public void SetActive(Boolean bl)
		{
			// WM_SETREDRAW with wParam 0 stops the inner window repainting, and 1 resumes it; the
			// return value is not used.
			int isActive = bl==true?1:0;
			// WM_SETREDRAW = 0x000B
			IntPtr intptr =User32Dll.SendMessage(this.HwndListBox,0x000B,(IntPtr)isActive , IntPtr.Zero);
		}
		public void InvalidateWindow()
		{
			// Invalidates the inner window, including its frame, and repaints it at once rather
			// than waiting for the message queue.
			User32Dll.RedrawWindow(this.HwndListBox, IntPtr.Zero, IntPtr.Zero,
				           RedrawWindowFlags.Invalidate|RedrawWindowFlags.UpdateNow|RedrawWindowFlags.Frame);
		}
	    /// <summary>
		/// WindowsProc
		/// </summary>
		/// <param name="hwnd"></param>
		/// <param name="msg"></param>
		/// <param name="wParam"></param>
		/// <param name="lParam"></param>
		/// <param name="handled"></param>
		/// <returns></returns>
		protected override IntPtr WndProc(IntPtr hwnd, Int32 msg, IntPtr wParam, IntPtr lParam, ref Boolean handled)
		{
			// Messages of the outer host window arrive here; those left unhandled fall through to
			// default processing.
			handled = false;
			const Int32 WM_SIZE = 0x5;
			const Int32 WM_ERASEBKGND = 0x14;
			
			switch(msg)
			{
				case WM_SIZE:
				{
					try
					{
						UInt32 xPos = GetLOWORD(lParam);	
						UInt32 yPos = GetHIWORD(lParam);	
						_hostWidth = (Int32)xPos;
						_hostHeight = (Int32)yPos;
						_staticWidth = _hostWidth;
						_staticHeight = _hostHeight;
						Int32 x=0,y=0;
						this.GetWindowPos(ref x,ref y);
						IntPtr point = new IntPtr(0);
						// Stretches the inner window over the host's whole new client area.
						User32Dll.SetWindowPos(this.HwndListBox,point , x, y, this._staticWidth, this._staticHeight, 8 );
					}catch(System.Exception e)	
					{
						MessageBox.Show(e.Message);
					}
				}break;
				case WM_ERASEBKGND:
				{
			        // Returning non-zero reports the background as erased, so Windows does not
			        // paint over the native content.
			        handled = true;
					return new IntPtr(1);
				}
			}
			return IntPtr.Zero;
		}
    }
}
