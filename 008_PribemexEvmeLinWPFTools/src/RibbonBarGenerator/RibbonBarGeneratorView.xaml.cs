/*
 * Code-behind for the ribbon editor window. It creates the view model, gives it the ribbon preview
 * host, makes it the data context, and wires the XML editor, error grid, toolbar and window
 * activation events. Once the editor has loaded, the view model's XML text is taken from its
 * settings document only if the editor reports no errors; otherwise the ribbon preview is hidden.
 * Clicking an error row scrolls the editor to that error.
 */
using Pribemex.EvmeLin.WPFTools.Common.Control;
using Pribemex.EvmeLin.WPFTools.Common.WinAPI;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
    /// <summary>
    /// Interaction logic for RibbonBarGeneratorView.xaml
    /// </summary>
    public partial class RibbonBarGeneratorView : Window
    {
        /// <summary>
        /// 沒有用到
        /// </summary>
        public System.IntPtr HwndOwner { get; set; }
        public Dictionary<string, string> DataInfo { get; set; }
        public int MessageBoxButton { get; set; }

        /// <summary>
        /// Created by the field initializer, so it exists before InitializeComponent runs and is
        /// shared by all handlers.
        /// </summary>
        private RibbonBarGeneratorViewModel _viewModel = new RibbonBarGeneratorViewModel();
        public RibbonBarGeneratorView()
        {
            InitializeComponent();
            DataInfo = new Dictionary<string, string>();
            _viewModel.RibbonBarHost = ribbonHost;
            this.DataContext = _viewModel;
            new RibbonBarInputHandler(this);
            this.xmlEditor.Loaded += XmlEditorLoaded;
        }

        /// <summary>
        /// 如果沒有要求開啟或是儲存位置時，會顯示目前位置
        /// </summary>
        /// <param name="path"></param>
        internal void SetCurrentPath(string path)
        {
            // When an XML directory is known, the title shows it and the current directory changes
            // only if it differs from path. Otherwise the title is cleared, and both the view
            // model and the process working directory take path.
            if (!string.IsNullOrEmpty(_viewModel.XmlCurrentDirectory))
            {
                _viewModel.DirectoryTitle = "(" + RibbonBarLang.CurrentImageTitle + _viewModel.XmlCurrentDirectory + ")";
                if (_viewModel.XmlCurrentDirectory != path)
                {
                    _viewModel.CurrentDirectory = path;
                }
            }
            else
            {
                _viewModel.DirectoryTitle = "";
                _viewModel.CurrentDirectory = path;
                System.Environment.CurrentDirectory = path;
            }
        }
        
        public void XmlEditorLoaded(object sender, System.EventArgs e)
        {
            // The error count is checked only once, when the editor loads; later edits do not run
            // this again.
            if (this.xmlEditor.MessageErrorList.Count == 0)
            {
                _viewModel.XmlContext = _viewModel.Setting.Document.Text;
            }
            else
            {
                _viewModel.IsHiddenRibbon = true;
            }
        }

        private void dgError_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The type check skips clicks that leave no row selected or that select an item which
            // is not an XMLErrorModel.
            if (dgError.SelectedItem is XMLErrorModel)
            {
                XMLErrorModel model = (XMLErrorModel)dgError.SelectedItem;
                this.xmlEditor.ScrollToSelect(model);
            }
        }

        /// <summary>
        /// 因為Toobar的使用方式要顯示「Tab」鍵，這樣才能在Converter裡面取得Width是多少,很煩人Bug
        /// 參考http://stackoverflow.com/questions/17129655/copy-visual-while-overflow-grid-not-visible-wpf
        /// </summary>
        private void ToolBar_Loaded(object sender, RoutedEventArgs e)
        {
            ToolBar toolBar = sender as ToolBar;
            // FindName returns null when the toolbar template lacks a part, hence the checks.
            // Collapsing the overflow grid and zeroing the main panel margin remove the space kept
            // for the overflow button.
            var overflowGrid = toolBar.Template.FindName("OverflowGrid", toolBar) as FrameworkElement;
            if (overflowGrid != null)
            {
                overflowGrid.Visibility = Visibility.Collapsed;
            }
            var mainPanelBorder = toolBar.Template.FindName("MainPanelBorder", toolBar) as FrameworkElement;
            if (mainPanelBorder != null)
            {
                mainPanelBorder.Margin = new Thickness();
            }
        }

        private void WndActivated(object sender, System.EventArgs e)
        {
            // The window stays topmost only while it is active, so other windows can cover it once
            // it loses focus.
            this.Topmost = true;
        }
        private void WndDeactivated(object sender, System.EventArgs e)
        {
            this.Topmost = false;
        }
    }
}
