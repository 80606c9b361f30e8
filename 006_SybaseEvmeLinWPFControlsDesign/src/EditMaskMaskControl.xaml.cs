/*
 * Lets the user pick an edit mask from list boxes spread over tabs, and publishes the chosen mask
 * through the MaskValue dependency property. The open tab is kept in a static field, so each new
 * instance reopens on the last tab used. That field is saved on every tab change and again on
 * close, where the designer's ShowInlineEditor command is executed with this control as its
 * target.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for EditMaskMaskControl.xaml
    /// </summary>
    public partial class EditMaskMaskControl : UserControl
    {
        /// <summary>
        /// Used to persist selected tab index when user selects values from different tabs
        /// </summary>
        private static int selectedTab = 0;
        
        public EditMaskMaskControl()
        {
            
            this.InitializeComponent();                        
            // Must follow InitializeComponent, which creates tabcontrol1, so that the saved tab
            // can be restored on it.
            tabcontrol1.SelectedIndex = selectedTab;
        }

        public static DependencyProperty MaskValueProperty = DependencyProperty.Register(
            "MaskValue", typeof(string), typeof(EditMaskMaskControl),
            new FrameworkPropertyMetadata(null));

        public string MaskValue
        {
            get { return (string)GetValue(MaskValueProperty); }
            set { SetValue(MaskValueProperty, value); }
        }

        /// <summary>
        /// All 6 different lists have same events, so they are all using single event handler method
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ItemsControl_SelectionChanged(object sender, RoutedEventArgs e)
        {
            // The sender is expected to be a ListBox whose selected value is a ListBoxItem with
            // string content; any other shape fails the casts.
            System.Windows.Controls.ListBox currentListBox = (System.Windows.Controls.ListBox)sender;
            System.Windows.Controls.ListBoxItem currentSelected = (System.Windows.Controls.ListBoxItem)currentListBox.SelectedValue;
            string currentVal = (string)currentSelected.Content;
            // When a ']' appears after index 0, the search for '(' starts there, so a '(' inside a
            // bracketed part is not taken as the start of the description.
            int loc = currentVal.IndexOf("]");
            if (loc > 0)
            {
                loc = currentVal.IndexOf("(", loc);            
            }
            else
            {
                loc = currentVal.IndexOf("(");
            }

            if (loc > 0)
            {
                // Drops the character before '(' as well and trims. For example, "[0-9] (digit)"
                // has ']' at 4 and '(' at 6, which gives "[0-9]". With no '(' the whole trimmed
                // text is used.
                MaskValue = currentVal.Substring(0, loc - 1).Trim();
            }
            else
            {
                MaskValue = currentVal.Trim();
            }                        
        }

        private void Control_Close(object sender, EventArgs e)
        {
            // Saves the tab before closing, so the next instance opens on it.
            selectedTab = tabcontrol1.SelectedIndex;
            System.Windows.Input.RoutedCommand cmdEscape = Microsoft.Windows.Design.PropertyEditing.PropertyValueEditorCommands.ShowInlineEditor;
            cmdEscape.Execute(null, this);
            
        }

        private void tabcontrol1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            selectedTab = tabcontrol1.SelectedIndex;
        }   
    }
}
