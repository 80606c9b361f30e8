/*
 * Lets the user reorder the pages listed in the tabpages list. The up and down buttons move the
 * selected page one place in the bound PropertyValue's Collection and then select it at its new
 * index. handleButtons enables pb_up and pb_down based on where the selection is, and it runs
 * after every move, on load, on selection change and when the text gets focus.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public partial class TabPagesControl : System.Windows.Controls.UserControl
    {
        public TabPagesControl()
        {
            InitializeComponent();
        }

        /* Enables the up/down buttons for the selected tabpage */
        private void handleButtons()
        {
            // With 3 pages and SelectedIndex 0, currentIndex is 1, so down is enabled (1 < 3) and
            // up is disabled. With SelectedIndex 2, currentIndex is 3, so down is disabled and up
            // is enabled.
            int currentIndex = tabpages.SelectedIndex + 1; // Current is zero based.
            int count = (tabpages.Items.Count);

            pb_down.Enabled = (currentIndex < count) ? true : false;
            pb_up.Enabled = (currentIndex > 1) ? true : false;
        }

        private void up_Click(object sender, RoutedEventArgs e)
        {
            // Only a PropertyValue data context gives access to the designer collection; with any
            // other context, the click does nothing and the buttons are not refreshed.
            if (tabpages.DataContext is Microsoft.Windows.Design.PropertyEditing.PropertyValue)
            {
                int insert = 0;
                Microsoft.Windows.Design.PropertyEditing.PropertyValue pv =
                    (Microsoft.Windows.Design.PropertyEditing.PropertyValue)tabpages.DataContext;
                int current = tabpages.SelectedIndex;
                // move this tabpage up one position
                insert = current - 1;
                // When the first page is selected, insert is -1, so nothing moves and only focus
                // returns to the list.
                if (insert >= 0)
                {
                    // SetIndex moves the item in the designer's collection. Selecting and making
                    // the new index current afterwards keeps the moved page highlighted.
                    pv.Collection.SetIndex(current, insert);
                    tabpages.SelectedIndex = insert;
                    tabpages.Items.MoveCurrentToPosition(insert);
                    tabpages.Focus();
                }
                else
                {
                    tabpages.Focus();
                }
                handleButtons();
            }
        }

        private void down_Click(object sender, RoutedEventArgs e)
        {
            if (tabpages.DataContext is Microsoft.Windows.Design.PropertyEditing.PropertyValue)
            {
                int insert = 0;
                Microsoft.Windows.Design.PropertyEditing.PropertyValue pv =
                    (Microsoft.Windows.Design.PropertyEditing.PropertyValue)tabpages.DataContext;
                int current = tabpages.SelectedIndex;
                // move this tabpage down one position
                insert = current + 1;
                // When the last page is selected, insert equals Count, so nothing moves.
                if (insert < tabpages.Items.Count)
                {
                    pv.Collection.SetIndex(current, insert);
                    tabpages.SelectedIndex = insert;
                    tabpages.Items.MoveCurrentToPosition(insert);
                    tabpages.Focus();
                }
                else
                {
                    tabpages.Focus();
                }
                handleButtons();
            }
        }


        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            TabPagesControl myCurrentpage;
            // The handler only works when raised by a TabPagesControl, because it reads that
            // control's own tabpages list.
            if (sender is TabPagesControl)
            {
                myCurrentpage = (TabPagesControl)sender;
            }
            else { return; }

            // The first page is selected on load only when there is at least one page; otherwise
            // handleButtons runs with no selection.
            if (myCurrentpage.tabpages.Items.Count > 0)
            {
                myCurrentpage.tabpages.SelectedIndex = 0;
                myCurrentpage.tabpages.Items.MoveCurrentToPosition(0);
                myCurrentpage.tabpages.Focus();
            }
            handleButtons();
        }

        private void text_GotFocus(object sender, RoutedEventArgs e)
        {
            handleButtons();
        }

        private void tabpages_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            handleButtons();
        }

    }
}
