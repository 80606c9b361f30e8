using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Sybase.EvmeLin.UIServices.Common;
using System.Threading;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Windows.Design.PropertyEditing;
using Sybase.EvmeLin.Utility;
using Microsoft.Win32;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for ColorListControl.xaml
    /// </summary>

    public partial class ColorListControl : UserControl
    {
        public ColorListControl()
        {
            // Read the tab shown last from the registry: 0=system 1=std 2=custom
            string regKeyPath = Globals.RegistryRootCurrentUser + "\\PropertyEditors\\ColorEditor";
            RegistryKey keyPath = Registry.CurrentUser.OpenSubKey(regKeyPath, true);
            if (keyPath != null)
            {
                object oLastSelectedTab = keyPath.GetValue("LastSelectedTab");
                if (oLastSelectedTab != null)
                {
                    MySelectedTab = (Int16)Convert.ToInt16(oLastSelectedTab.ToString());
                }
            }
            else
            {
                // 0 = System tab.
                MySelectedTab = 0;
            }
            
            InitializeComponent();
            if (iInvoke == 1)
            {
                dobrowseClicked();
            }
        }
        public static int iInvoke = 0;

        #region Registered Properties

        /// <summary>
        /// This property holds the selected color.
        /// </summary>
        /// <value>"SelectedColor" type is Color
        /// <para>
        /// Supply a PB Compatible Color as a Color
        /// </para>
        /// </value>
        public static readonly DependencyProperty SelectedColorProperty =
           DependencyProperty.Register("SelectedColor", typeof(System.Windows.Media.Color), typeof(ColorListControl), new FrameworkPropertyMetadata(default(Color)));

        public Color SelectedColor
        {
            get { return (Color)GetValue(SelectedColorProperty); }
            set
            {
                SetValue(SelectedColorProperty, value);
            }
        }
        public static DependencyProperty MySelectedTabProperty =
            DependencyProperty.Register("MySelectedTab", typeof(int), typeof(ColorListControl), new FrameworkPropertyMetadata(0));

        public int MySelectedTab
        {
            get { return (int)GetValue(MySelectedTabProperty); }
            set
            {
                SetValue(MySelectedTabProperty, value);
            }
        }

        public static readonly DependencyProperty PBColorProperty =
            DependencyProperty.Register("PBColor", typeof(Int32), typeof(ColorListControl), new FrameworkPropertyMetadata(0));

        public int PBColor
        {
            get { return (Int32)GetValue(PBColorProperty); }
            set
            {
                SetValue(PBColorProperty, value);
            }
        }

        public static readonly DependencyProperty SelectedBrushProperty =
          DependencyProperty.Register("SelectedBrush", typeof(System.Windows.Media.SolidColorBrush), typeof(ColorListControl), new FrameworkPropertyMetadata(null));

        public System.Windows.Media.SolidColorBrush SelectedBrush
        {
            get { return (System.Windows.Media.SolidColorBrush)GetValue(SelectedBrushProperty); }
            set
            {
                SetValue(SelectedBrushProperty, value);
            }
        }
        #endregion
        #region Functions
        /// <summary>
        /// This is called whenever a color is selected from the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsControl_Click(object sender, RoutedEventArgs e)
        {
            /* What got clicked on - The Button? */
            Button sRefreshAction = sender as Button;
            if (sRefreshAction != null)
            {
                if (sRefreshAction.Name == "browse")
                {
                    // don't do anything since browseClicked() takes care of this
                    e.Handled = true;
                    return;
                }
                SelectedColor = (System.Windows.Media.Color)sRefreshAction.Tag;
                SelectedBrush = new SolidColorBrush(SelectedColor);
                string commandParam = sRefreshAction.CommandParameter.ToString();
                // Update PBColor
                int parse = 0;
                try
                {
                    parse = Int32.Parse(commandParam);
                    PBColor = parse;
                }
                catch (Exception)
                {
                }
            }
        }

        private void browseClicked(object sender, RoutedEventArgs e)
        {
            dobrowseClicked();
        }

        ///<summary>
        ///Called when the user clicks the "browse" button.
        ///The first call closes the dropdown InlineEditor by executing ShowExtendedPinnedEditor; the
        ///ColorListControl created next calls this method a second time.
        ///That call selects the custom tab, opens the custom color dialog, takes over the color chosen
        ///there and then shows the InlineEditor again by executing ShowInlineEditor.
        ///</summary>
        private void dobrowseClicked()
        {
            if (iInvoke == 0)
            {
                iInvoke = 1;
                // This should cause the dropdown to close (on the Inline Editor) ShowExtendedPinnedEditor is the
                // same effect as pressing the little arrow on the right.
                RoutedCommand cmd = PropertyValueEditorCommands.ShowExtendedPinnedEditor;
                cmd.Execute(null, this);
            }
            else
            {
                iInvoke = 0;
                // This should cause the inline editor to show up
                Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background,
                                   new ThreadStart(delegate()
                                   {
                                       selectCustomTab();
                                       PBCustomColors pb = new PBCustomColors();
                                       int color = pb.DoCustomColors();
                                       // if color is >= 0, then the user selected a color otherwise they chose cancel
                                       if (color >= 0)
                                       {
                                           SelectedColor = PBWPFColor.GetColor(color);
                                           SelectedBrush = new SolidColorBrush(SelectedColor);
                                           PBColor = color;
                                       }
                                       RoutedCommand cmd = PropertyValueEditorCommands.ShowInlineEditor;
                                       cmd.Execute(null, this);
                                   })
                                              );
            }
        }

        private void systemTab_GotFocus(object sender, RoutedEventArgs e)
        {
            MySelectedTab = 0;
            UpdateSelectedTab();
        }

        private void stdTab_GotFocus(object sender, RoutedEventArgs e)
        {
            MySelectedTab = 1;
            UpdateSelectedTab();
        }

        private void customTab_GotFocus(object sender, RoutedEventArgs e)
        {
            MySelectedTab = 2;
            UpdateSelectedTab();
        }

        public void selectCustomTab()
        {
            MySelectedTab = 2;
            UpdateSelectedTab();
        }

        private void UpdateSelectedTab()
        {
            string regKeyPath = Globals.RegistryRootCurrentUser + "\\PropertyEditors\\ColorEditor";
            RegistryKey keyPath = Registry.CurrentUser.OpenSubKey(regKeyPath, true);
            if (keyPath == null)
            {
                // try creating it, if it doesnt exist
                Microsoft.Win32.Registry.CurrentUser.CreateSubKey(regKeyPath);
                keyPath = Registry.CurrentUser.OpenSubKey(regKeyPath, true);
            }
            if (keyPath != null)
            {
                keyPath.SetValue("LastSelectedTab", MySelectedTab);
            }
        }
        #endregion







    }
}
