/*
 * Backs the ribbon bar XML editor window. The constructor reads INI settings, loads the last
 * opened file or demo text into an AvalonEdit document, and listens for edits. Each edit marks the
 * title dirty and, with dynamic refresh on, restarts a background thread that waits
 * DynamicInterval milliseconds before publishing the text through XmlContext. XmlContext is held
 * back while errors are listed or the ribbon row is collapsed. The layout properties swap and
 * resize two grid rows, keeping remembered heights in the _original fields so a collapsed row can
 * be restored, and SaveSection and SaveSectionFile write settings back to the same INI section.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows;
using Pribemex.EvmeLin.WPFTools.Common.Helper;
using Pribemex.EvmeLin.WPFTools.Common.Control;
using Pribemex.EvmeLin.WPFTools.Common.MVVM;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
    /// <summary>
    /// Description of RibbonBarGeneratorViewModel.
    /// </summary>
    public class RibbonBarGeneratorViewModel : NotifyPropertyChanged
    {
        #region Define
        /// <summary>
        /// INI section name shared by ReadSection, SaveSection and SaveSectionFile.
        /// </summary>
        private const string _section = "RibbonBarXmlEdit";
        /// <summary>
        /// Pixels added to the reported ribbon height when sizing its row, on top of at most 250
        /// from the ribbon itself.
        /// </summary>
        private readonly int _height =50;
        #endregion
        #region Constructor
        /// <summary>
        /// The order matters. Setting must exist before ReadSection, which fills its options and
        /// may set FileName. The star height must also be stored as the original before
        /// IsTopLayout, set inside ReadSection, can swap the row heights.
        /// </summary>
        public RibbonBarGeneratorViewModel()
        {
            this.TopHeight = new GridLength(300, GridUnitType.Star);
            this._originalTopHeight = this.TopHeight;
            // Assigned on the field, so no notification is raised; it is replaced below when a
            // history file is opened.
            this._title = string.Format("{0} - {1}", RibbonBarLang.NewTitleWindow,RibbonBarLang.TitleWindow);
            this._dynamicInterval = 100;
            this._isDynamicrefresh=true;
            this._messageErrorList = new ObservableCollection<XMLErrorModel>();
            this.Setting= new XmlEditorSetting();
            ReadSection();
            if(!string.IsNullOrEmpty(this.Setting.FileName))
            {
                // ReadSection sets FileName only if the file existed when it checked. A read
                // failure here is not caught and propagates out of the constructor.
                using(StreamReader reader = new StreamReader(this.Setting.FileName))
                {
                    this.Setting.Document = new ICSharpCode.AvalonEdit.Document.TextDocument(reader.ReadToEnd());
                    this.Title = string.Format("{0} - {1}",this.Setting.FileName,RibbonBarLang.TitleWindow);
                }
            }
            else
            {
                this.Setting.Document = new ICSharpCode.AvalonEdit.Document.TextDocument(RibbonBarDemoRead.Load());
            }     
            // Subscribing only after the document is created keeps the initial load from marking
            // the window as edited.
            this.Setting.Document.TextChanged+=new EventHandler(this.OnTextChanged);
            this.IsEditor = false;
        }
        #endregion
        /// <summary>
        /// Assigned from outside; this class only stores the reference.
        /// </summary>
        private RibbonBarHost _ribbonBarHost;
		public RibbonBarHost RibbonBarHost
		{
			get { return _ribbonBarHost; }
			set { _ribbonBarHost=value; }
		}
        /// <summary>
        /// Every edit sets IsEditor, which appends '*' to the title only on the first change, and
        /// then schedules a refresh.
        /// </summary>
        private void OnTextChanged(Object sender,EventArgs e)
        {
            this.IsEditor = true;
            AutoRefreshRibbonBar();
        }
        #region AutoRefresh RibbonBar
        /// <summary>
        /// Debounces the preview. The text is read here on the caller's thread, any still-running
        /// worker is aborted, and a new background thread sleeps DynamicInterval before publishing.
        /// For example, three characters typed 40 ms apart with a 100 ms interval abort the first
        /// two workers mid-sleep, so only the last text reaches XmlContext. With dynamic refresh
        /// off nothing happens, and RefreshRibbonBar must be called instead.
        /// </summary>
        public void AutoRefreshRibbonBar()
        {
            string strContext = this.Setting.Document.Text;
            if (IsDynamicrefresh)
            {
                if(_thread!=null)
                {
                    if(_thread.ThreadState!=ThreadState.Stopped)
                    {
                        _thread.Abort();
                    }
                }
                _thread = new Thread(LoadRibbonBar);
                _thread.IsBackground=true;
                _thread.Start(strContext);
            }
        }
        /// <summary>
        /// Publishes the current text on the calling thread. If dynamic refresh is on,
        /// LoadRibbonBar still sleeps DynamicInterval first and blocks that thread.
        /// </summary>
        public void RefreshRibbonBar()
        {
            string strContext = this.Setting.Document.Text;
            LoadRibbonBar(strContext);
        }
        #endregion
        #region XmlEditorSetting
        private XmlEditorSetting _setting;
        /// <summary>
        /// XmlEditor
        /// </summary>
        public XmlEditorSetting Setting
        {
            get { return _setting; }
            set
            {
                if (value != _setting)
                {
                    _setting = value;
                    this.OnPropertyChanged("Setting");
                }
            }
        }
        #endregion
        #region Hidden RibbonBar
        /// <summary>
        /// Holds the IsHiddenRibbon value; true means the ribbon is hidden.
        /// </summary>
        bool _isShowRibbon;
        /// <summary>
        /// Is RibbonBar hidden
        /// </summary>
        public bool IsHiddenRibbon
        {
            get { return _isShowRibbon; }
            set
            {
                if (value != _isShowRibbon)
                {
                    _isShowRibbon = value;
                    this.OnPropertyChanged("IsHiddenRibbon");
                }
            }
        }
        #endregion
        #region Editing
        private bool _isEditor;
        /// <summary>
        /// Display editing.
        /// </summary>
        public bool IsEditor
        {
            get { return _isEditor; }
            set
            {
                if (value != _isEditor)
                {
                    _isEditor = value;
                    if (value)
                    {
                        this.Title += "*";
                    }
                    else
                    {
                        this.Title = this.Title.TrimEnd(new char[]{'*'});
                    }
                }
            }
        }
        #endregion
        #region Read Ini
        /// <summary>
        /// Read Ini
        /// </summary>
        public void ReadSection()
        {
            //ShowLineNumbers
            string strShowLine = "1";
            // Each local starts with its fallback value and is passed by ref to ReadStringValue. A
            // flag is true only when the stored text is exactly "1", so "true" or " 1" read as
            // false. The fallbacks are: line numbers on, word wrap off, dynamic refresh on, top
            // layout off.
            IniFileHelper.GetPBIniHelper().ReadStringValue(_section, "ShowLineNumbers", ref strShowLine);
            this.Setting.ShowLineNumbers =  strShowLine=="1"?true:false;
            //WordWrap
            string strWordWrap = "0";
            IniFileHelper.GetPBIniHelper().ReadStringValue(_section, "WordWrap", ref strWordWrap);
            this.Setting.WordWrap =  strWordWrap=="1"?true:false;
            //Dynamic refresh
            string strRefresh = "1";
            IniFileHelper.GetPBIniHelper().ReadStringValue(_section, "IsDynamicrefresh", ref strRefresh);
            // Replaces the true set in the constructor whenever the INI holds a different value.
            this.IsDynamicrefresh=strRefresh=="1"?true:false;
            //Switch Layout
            string strLayout ="0";
            IniFileHelper.GetPBIniHelper().ReadStringValue(_section, "IsTopLayout", ref strLayout);
            // The IsTopLayout setter also sets the row indices, which can swap the top and centre
            // heights.
            this.IsTopLayout = strLayout=="1"?true:false;
            //DirectoryTitle
            string directory="";
            IniFileHelper.GetPBIniHelper().ReadStringValue(_section, "XmlCurrentDirectory", ref directory);
            // A stored directory is applied only if it still exists. Malformed paths throw inside
            // DirectoryInfo and are ignored, leaving the process directory untouched.
            if(!string.IsNullOrEmpty(directory))
            {
                try
                {
                    DirectoryInfo dirs = new DirectoryInfo(directory);
                    if(dirs.Exists)
                    {
                        this.XmlCurrentDirectory = directory;
                    }
                }
                catch(Exception){}
            }
            //Dynamic Interval
            string interval="100";
            IniFileHelper.GetPBIniHelper().ReadStringValue(_section, "DynamicInterval", ref interval);
            uint newInterval=100;
            // A missing, negative or non-numeric value falls back to 100 ms; for example, "-5"
            // fails uint parsing and gives 100.
            if(!uint.TryParse(interval,out newInterval)) newInterval=100;
            this.DynamicInterval = newInterval;
            //History
            string history="";
            IniFileHelper.GetPBIniHelper().ReadStringValue(_section, "HistoryFile", ref history);
            // HistoryFile becomes Setting.FileName only when the file exists, which is what lets
            // the constructor open it.
            if(!string.IsNullOrEmpty(history))
            {
                try
                {
                    FileInfo file = new FileInfo(history);
                    if(file.Exists)
                    {
                        this.Setting.FileName=history;
                    }
                }
                catch(Exception){}
            }
        }
        #endregion
        #region Dynamic Interval
        private uint _dynamicInterval;
        /// <summary>
        /// Dynamic Interval
        /// </summary>
        public uint DynamicInterval
        {
            get { return _dynamicInterval; }
            set
            {
                if (value != _dynamicInterval)
                {
                    _dynamicInterval = value;
                    this.OnPropertyChanged("DynamicInterval");
                }
            }
        }
        #endregion
        #region Multithreading refresh RibbonBar
        /// <summary>
        /// Worker thread of the most recent automatic refresh; it is replaced on every edit.
        /// </summary>
        private Thread _thread;
        private string _xmlContext;
        /// <summary>
        /// Any value is dropped while MessageErrorList has entries, so the ribbon keeps its last
        /// accepted content. Blank or whitespace text hides the ribbon. While the ribbon row is
        /// collapsed, the value is stored but no notification is raised; IsCentreExpand raises it
        /// when the row is restored. In the automatic path this setter runs on the worker thread.
        /// </summary>
        public string XmlContext
        {
            get { return _xmlContext; }
            set
            {
                if(!this.IsXmlError)
                {
                    if(String.IsNullOrWhiteSpace(value))
                    {
                        this.IsHiddenRibbon = true;
                    }else
                    {
                        this.IsHiddenRibbon = false;
                    }
                    _xmlContext = value;
                    if(!this.IsCentreExpand)
                    {
                        this.OnPropertyChanged("XmlContext");
                    }
                }
            }
        }
        /// <summary>
        /// Takes object to match the parameterized thread start delegate; the sleep is the debounce
        /// delay.
        /// </summary>
        private void LoadRibbonBar(Object xml)
        {
            if (IsDynamicrefresh)
            {
                System.Threading.Thread.Sleep((Int32)_dynamicInterval);
            }
            this.XmlContext=xml.ToString();
        }
        #endregion
        #region XmlError
        /// <summary>
        /// is XmlError
        /// </summary>
        public bool IsXmlError
        {
            get
            {
                // True as soon as the error list holds one entry. It raises no change notification
                // of its own.
                return MessageErrorList.Count==0?false:true;
            }
        }
        #endregion
        #region SaveSection
        /// <summary>
        /// Save Section
        /// </summary>
        public void SaveSection()
        {
            // Writes flags as "1" or "0", the exact form ReadSection accepts. HistoryFile is
            // written separately by SaveSectionFile.
            IniFileHelper.GetPBIniHelper().WriteStingValue(_section, "ShowLineNumbers", this.Setting.ShowLineNumbers?"1":"0");
            IniFileHelper.GetPBIniHelper().WriteStingValue(_section, "WordWrap", this.Setting.WordWrap?"1":"0");
            IniFileHelper.GetPBIniHelper().WriteStingValue(_section, "IsDynamicrefresh", this.IsDynamicrefresh?"1":"0");
            IniFileHelper.GetPBIniHelper().WriteStingValue(_section, "IsTopLayout", this.IsTopLayout?"1":"0");
            IniFileHelper.GetPBIniHelper().WriteStingValue(_section, "XmlCurrentDirectory", this.XmlCurrentDirectory);
            IniFileHelper.GetPBIniHelper().WriteStingValue(_section, "DynamicInterval", this.DynamicInterval.ToString());
        }
        /// <summary>
        /// Save SectionFile
        /// </summary>
        public void SaveSectionFile()
        {
            // Stores the current file so the next start reopens it through ReadSection.
            IniFileHelper.GetPBIniHelper().WriteStingValue(_section, "HistoryFile",this.Setting.FileName);
        }
        #endregion
        #region Title
        private String _title;
        public String Title
        {
            get { return _title; }
            set
            {
                if (value != _title)
                {
                    _title = value;
                    this.OnPropertyChanged("Title");
                }
            }
        }
        #endregion
        #region TopLayout
        private bool _isTopLayout;
        /// <summary>
        /// There is no equality check, so every assignment raises a notification and reapplies the
        /// indices. Top layout puts OneIndex at 2 and TwoIndex at 0; otherwise it is the reverse.
        /// </summary>
        public bool IsTopLayout
        {
            get { return _isTopLayout; }
            set
            {
                _isTopLayout = value;
                if(_isTopLayout)
                {
                    this.OneIndex=2;
                    this.TwoIndex=0;
                }else
                {
                    this.OneIndex=0;
                    this.TwoIndex=2;
                }
                this.OnPropertyChanged("IsTopLayout");
            }
        }
        /// <summary>
        /// Height to restore the top row to after a collapse; the layout setters keep it in step
        /// with TopHeight.
        /// </summary>
        GridLength _originalTopHeight;
        private GridLength _topHeight;
        /// <summary>
        /// There are 3 types of GridUnitType:
        ///    Auto  - The Row or column size is automatically determined by the contents of the elements.
        ///    Pixel - The Row or column size is set to a fixed size.
        ///    Star -  The row or column size has been set to '1*' which means it will take up all the remaining space.
        ///            If you set it to '2*' then it would be twice the size of a '1*""
        /// </summary>
        public GridLength TopHeight
        {
            get { return _topHeight; }
            set
            {
                if (value != _topHeight)
                {
                    _topHeight = value;
                    this.OnPropertyChanged("TopHeight");
                }
            }
        }
        #endregion
        #region Swich Layout
        private Int32 _oneIndex;
        /// <summary>
        /// A changed OneIndex swaps CentreHeight with TopHeight and their remembered originals, so
        /// the sizes trade places along with the indices. For example, top 300* and centre 163 px
        /// become top 163 px and centre 300*.
        /// </summary>
        public Int32 OneIndex
        {
            get { return _oneIndex; }
            set
            {
                if (value != _oneIndex)
                {
                    _oneIndex = value;
                    
                    GridLength tempValue = this.CentreHeight;
                    GridLength tempOriginalValue = this._originalcentreHeight;
                     
                    this.CentreHeight = this.TopHeight;
                    this._originalcentreHeight = this._originalTopHeight;
                    
                    this.TopHeight =tempValue;
                    this._originalTopHeight = tempOriginalValue;
                    this.OnPropertyChanged("OneIndex");    
                }
            }
        }
        
        private Int32 _twoIndex;
        public Int32 TwoIndex
        {
            get { return _twoIndex; }
            set
            {
                if (value != _twoIndex)
                {
                    _twoIndex = value;
                    this.OnPropertyChanged("TwoIndex");
                }
            }
        }
        #endregion
        #region RightMenu
        private List<string> _rightMenu;
        public List<string> RightMenu
        {
            get { return _rightMenu; }
            set
            {
                if (value != _rightMenu)
                {
                    _rightMenu = value;
                    this.OnPropertyChanged("RightMenu");
                }
            }
        }
        #endregion
        #region RibbonBarHeight
        private Int32 _ribbonBarHeight;
        /// <summary>
        /// Sizes whichever row holds the ribbon (the centre row when OneIndex is 0, otherwise the
        /// top row) to 50 plus the ribbon height, capped at 300. So 113 gives 163 px and 400 gives
        /// 300 px. The new size also becomes the remembered original, so a later collapse and
        /// restore returns to it.
        /// </summary>
        public Int32 RibbonBarHeight
        {
            get { return _ribbonBarHeight; }
            set
            {
                if (value != _ribbonBarHeight)
                {
                    _ribbonBarHeight = value;
                    if(OneIndex==0)
                    {
                        if(value>250)
                        {
                            this.CentreHeight = new GridLength(250+_height);
                        }else
                        {
                            this.CentreHeight = new GridLength(_height+value);
                        }
                        _originalcentreHeight= this.CentreHeight;
                    }else{
                        if(value>250)
                        {
                            this.TopHeight = new GridLength(250+_height);
                        }else
                        {
                            this.TopHeight = new GridLength(_height+value);
                        }
                        _originalTopHeight = this.TopHeight;
                    }
                                      
                    this.OnPropertyChanged("RibbonBarHeight");
                }
            }
        }
        #endregion
        #region CentreLayout
        /// <summary>
        /// Height to restore the centre row to when IsCentreExpand is turned off.
        /// </summary>
        private GridLength _originalcentreHeight;
        private GridLength _centreHeight;
        public GridLength CentreHeight
        {
            get { return _centreHeight; }
            set
            {
                if (value != _centreHeight)
                {
                    _centreHeight = value;
                    this.OnPropertyChanged("CentreHeight");
                }
            }
        }
        #endregion
        
        #region Expand Centre
        private bool _isCentreExpand;
        /// <summary>
        /// Collapses the ribbon's row to zero height after saving its current height, and restores
        /// that height when turned off. Turning it off also re-raises XmlContext first, publishing
        /// any text stored while collapsed.
        /// </summary>
        public bool IsCentreExpand
        {
            get { return _isCentreExpand; }
            set
            {
                if(value != _isCentreExpand)
                {
                    _isCentreExpand=value;
                    if(!value)
                    {
                        this.OnPropertyChanged("XmlContext");
                    }
                    if(OneIndex==0)
                    {
                        if(value)
                        {
                            this._originalcentreHeight=this.CentreHeight;
                            this.CentreHeight = new GridLength(0);
                        }else
                        {
                            this.CentreHeight = this._originalcentreHeight;
                        }  
                    }else
                    {
                        if(value)
                        {
                            this._originalTopHeight=this.TopHeight;
                            this.TopHeight = new GridLength(0);
                        }else
                        {
                            this.TopHeight = this._originalTopHeight;
                        }     
                    }
                    this.OnPropertyChanged("IsCentreExpand");   
                }
            }
        }
        #endregion
        #region XmlCurrentDirectory
        private String _xmlCurrentDirectory;
        /// <summary>
        /// Changes the process-wide current directory. The first time a directory is set, the
        /// previous process directory is saved in _currentDirectory, and clearing the property
        /// switches back to it. The check reads the field rather than the getter, because the
        /// getter would fall back to the live directory.
        /// </summary>
        public String XmlCurrentDirectory
        {
            get { return _xmlCurrentDirectory; }
            set
            {
                if(value!=_xmlCurrentDirectory)
                {
                    _xmlCurrentDirectory = value;
                    if(!string.IsNullOrEmpty(this.XmlCurrentDirectory))
                    {
                        this.DirectoryTitle = "(" + RibbonBarLang.CurrentImageTitle+this.XmlCurrentDirectory + ")";
                        if(string.IsNullOrEmpty(_currentDirectory)) this.CurrentDirectory = System.Environment.CurrentDirectory;
                        System.Environment.CurrentDirectory = this.XmlCurrentDirectory;
                    }else
                    {
                        this.DirectoryTitle ="";
                        System.Environment.CurrentDirectory=this.CurrentDirectory;
                    }
                    this.OnPropertyChanged("XmlCurrentDirectory");
                }
            }
        }
		private String _currentDirectory;
		/// <summary>
		/// Returns the live process directory until a value has been saved, so clearing
		/// XmlCurrentDirectory before anything was saved leaves the directory as it is.
		/// </summary>
		public String CurrentDirectory
		{
			get { 
				if(string.IsNullOrEmpty(_currentDirectory))
				{
					return System.Environment.CurrentDirectory;
				}else
				{
					return _currentDirectory;
				}
			}
			set { _currentDirectory = value; }
		}
		/// <summary>
		/// Plain flag with no change notification.
		/// </summary>
		private bool _isOwner;
		public bool IsOwner
		{
			get { return _isOwner; }
			set { _isOwner=value; }
		}
        #endregion
        #region DirectoryTitle
        private String _directoryTitle;
        public String DirectoryTitle
        {
            get { return _directoryTitle; }
            set
            {
                if (value != _directoryTitle)
                {
                    _directoryTitle = value;
                    this.OnPropertyChanged("DirectoryTitle");
                }
            }
        }
        #endregion
        #region IsDynamicrefresh
        private Boolean _isDynamicrefresh;
        public Boolean IsDynamicrefresh
        {
            get { return _isDynamicrefresh; }
            set
            {
                if (value != _isDynamicrefresh)
                {
                    _isDynamicrefresh = value;
                    this.OnPropertyChanged("IsDynamicrefresh");
                }
            }
        }
        #endregion
        #region MessageList
        /// <summary>
        /// Replacing or filling this collection changes IsXmlError, which XmlContext checks before
        /// accepting text.
        /// </summary>
        private ObservableCollection<XMLErrorModel> _messageErrorList;
        /// <summary>
        /// Error message storage list
        /// </summary>
        public ObservableCollection<XMLErrorModel> MessageErrorList
        {
            get { return _messageErrorList; }
            set
            {
                if(value!=_messageErrorList)
                {
                    _messageErrorList = value;
                    this.OnPropertyChanged("MessageErrorList");
                }
            }
        }
        private XMLErrorModel _xmlError;
        /// <summary>
        /// Plain storage with no change notification, unlike most properties here.
        /// </summary>
        public XMLErrorModel XMLError
        {
			get { return _xmlError; }
			set { _xmlError=value; }
        }
        private String _currentDirector;
        #endregion
    }
}
