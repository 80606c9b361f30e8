/*
 * Code-behind for the generator options dialog: the constructor binds the window to an options
 * view model built from the given generator view model, and the title bar icon is removed once the
 * native window exists.
 */
using Pribemex.EvmeLin.WPFTools.Common.Helper;
using System;
using System.Windows;
using System.Windows.Controls;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
    /// <summary>
    /// RibbonBarGeneratorOption.xaml 的交互逻辑
    /// </summary>
    public partial class RibbonBarGeneratorOption : Window
    {
        /// <summary>
        /// The window handle exists only from this point on, so the icon removal cannot happen in
        /// the constructor.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            //remove icon 
            WindowStyleHelper.RemoveIcon(this);
        }
        /// <summary>
        /// 生成器配置对象
        /// </summary>
        /// <param name="ribbonBar"></param>
        public RibbonBarGeneratorOption(RibbonBarGeneratorViewModel ribbonBar)
        {
            this.InitializeComponent();
            this.DataContext = new RibbonBarGeneratorOptionViewModel(ribbonBar);
        }
    }
}
