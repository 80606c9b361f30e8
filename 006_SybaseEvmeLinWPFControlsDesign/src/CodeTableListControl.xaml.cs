/*
 * Edits a string property as a reorderable list of two-part entries, each shown in a codeDisplay
 * box and a codeValue box of the list's item template. The property's StringValue is the one
 * store. Each edit handler splits it on '/' into an ArrayList, changes that list, joins it back,
 * writes it to StringValue and rebinds the list box to the new list. Within an entry the text
 * before the first "~t" is the display part and the text after it the value part, so
 * "Red~t1/Blue~t2" gives two rows. The list box's current position picks the entry that insert,
 * delete and up/down act on, and handleButtons refreshes the buttons from it after each change.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Collections;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Win32;
using Sybase.EvmeLin.WPF.Controls.Design.Properties;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for CodeTableListControl.xaml
    /// </summary>
    public partial class CodeTableListControl : UserControl
    {
        #region Fields
        /// <summary>
        /// Set from the control's codeList element in UserControl_Loaded; handlers that use it
        /// without a check depend on Loaded having run first.
        /// </summary>
        private System.Windows.Controls.ListBox _listBox;
        /// <summary>
        /// Set by an Escape key-up in either text box and cleared by whichever mouse-up or
        /// lost-focus handler runs next, which then skips its work, so the typed text is not
        /// written back.
        /// </summary>
        private bool bprocessingEscape = false;
        /// <summary>
        /// Wraps _listBox; it is handed item indexes together with the template element names
        /// "codeDisplay" or "codeValue".
        /// </summary>
        private ListBoxHelper _helper;
        /// <summary>
        /// Entry appended or inserted by add and insert: the "~t" separator padded by one space on
        /// each side, so both parts start out as a single space.
        /// </summary>
        string sDefault = " ~t ";
        #endregion

        public CodeTableListControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Enables the buttons from the current position shifted to one-based, so 0 means no
        /// current item (CurrentPosition -1). With 3 items and CurrentPosition 2, currPos is 3, so
        /// down is off and up, insert and delete are on; add is always on.
        /// </summary>
        private void handleButtons()
        {
            int currPos = _listBox.Items.CurrentPosition + 1;
            int size = _listBox.Items.Count;
           
            pb_insert.Enabled = currPos > 0;
            pb_add.Enabled = true;
            pb_delete.Enabled = currPos > 0;
            pb_down.Enabled = currPos < size;
            pb_up.Enabled = currPos > 1;
        }
      
        #region Private Event Handlers

        /// <summary>
        /// Binds the list to the PropertyValue in the list box's DataContext, splitting its
        /// StringValue on '/'. An empty value leaves ItemsSource null and adds one default entry
        /// through add_Click, so an empty property starts with one row.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            CodeTableListControl myCtl = sender as CodeTableListControl;
            if (sender == null) return;
            _listBox = myCtl.codeList;
            _helper = new ListBoxHelper(_listBox);
            string[] arTablet = null;

            PropertyValue myValue = _listBox.DataContext as PropertyValue;
            if (myValue != null)
            {
                if (myValue.StringValue.Length > 0)
                {
                    arTablet = myValue.StringValue.Split('/');
                }
                _listBox.ItemsSource = arTablet;
            }
            if (arTablet != null && arTablet.Length > 0)
            {
                // Forces a layout pass so the item containers exist before the helper is called
                // for row 0's codeDisplay element.
                _listBox.UpdateLayout();
                _listBox.Items.MoveCurrentToPosition(0);
                _helper.SetNext(0, "codeDisplay", System.Windows.Input.FocusNavigationDirection.Last, false);
            }
            else add_Click(this, null);
            handleButtons();
        }

        /// <summary>
        /// Moves the current entry one place up by removing it and reinserting it at the index
        /// before: with [A, B, C] and C current, the list becomes [A, C, B]. At position 0 the
        /// target is -1, so nothing moves, yet the unchanged list is still written back and -1 is
        /// passed to the helper.
        /// </summary>
        private void up_Click(object sender, RoutedEventArgs e)
        {
            PropertyValue myValue = _listBox.DataContext as PropertyValue;
            if (myValue != null)
            {
                int intTarget = 0;
               
                // The list is rebuilt from StringValue rather than from the list box items, so the
                // property text is what gets edited.
                ArrayList arTablet = stringToArrayList(myValue.StringValue);
                if (arTablet.Count > 0)
                {
                    int intPos = _listBox.Items.CurrentPosition;
                    intTarget = intPos - 1;
                    if (intTarget >= 0 && intTarget < _listBox.Items.Count && intPos >= 0)
                    {
                        string sItem = _listBox.Items.CurrentItem.ToString();
                        arTablet.RemoveAt(intPos);
                        arTablet.Insert(intTarget, sItem);
                    }
                    myValue.StringValue = arrayListToString(arTablet);
                    _listBox.ItemsSource = arTablet;
                    _helper.Update(intTarget, "codeDisplay");
                    handleButtons();
                }
            }
        }

        /// <summary>
        /// Mirrors up_Click. The entry moves to the next index only when one exists; on the last
        /// entry nothing moves, yet the list is still rewritten and its index plus one is passed to
        /// the helper.
        /// </summary>
        private void down_Click(object sender, RoutedEventArgs e)
        {
            PropertyValue myValue = _listBox.DataContext as PropertyValue;
            if (myValue != null)
            {
                int intTarget = 0;

                ArrayList arTablet = stringToArrayList(myValue.StringValue);
                if (arTablet.Count > 0)
                {
                    int intPos = _listBox.Items.CurrentPosition;
                    intTarget = intPos + 1;
                    if (intTarget < _listBox.Items.Count && intPos >= 0)
                    {
                        string sItem = _listBox.Items.CurrentItem.ToString();
                        arTablet.RemoveAt(intPos);
                        arTablet.Insert(intTarget, sItem);
                    }
                    myValue.StringValue = arrayListToString(arTablet);
                    _listBox.ItemsSource = arTablet;
                    _helper.Update(intTarget, "codeDisplay");
                    handleButtons();
                }
            }
        }

        /// <summary>
        /// Appends the default entry. ArrayList.Add returns the new index, e.g. 3 for a list of
        /// three, and that index is handed to the helper for the new row.
        /// </summary>
        private void add_Click(object sender, RoutedEventArgs e)
        {
            PropertyValue myValue = _listBox.DataContext as PropertyValue;
            if (myValue != null)
            {
                ArrayList arTablet = stringToArrayList(myValue.StringValue);
                int intPos = arTablet.Add(sDefault);
                myValue.StringValue = arrayListToString(arTablet);
                _listBox.ItemsSource = arTablet;
                _helper.Update(intPos, "codeDisplay");
                handleButtons();
            }
        }

        /// <summary>
        /// Inserts the default entry before the current one, pushing it down one place, or appends
        /// it when there is no current item (position -1).
        /// </summary>
        private void insert_Click(object sender, RoutedEventArgs e)
        {
            PropertyValue myValue = _listBox.DataContext as PropertyValue;
            if (myValue != null)
            {
                ArrayList arTablet = stringToArrayList(myValue.StringValue);
                int intPos = _listBox.Items.CurrentPosition;
                if (intPos >= 0)
                    arTablet.Insert(intPos, sDefault);
                else intPos = arTablet.Add(sDefault);
                myValue.StringValue = arrayListToString(arTablet);
                _listBox.ItemsSource = arTablet;
                _helper.Update(intPos, "codeDisplay");
                handleButtons();
            }
        }

        /// <summary>
        /// Removes the current entry and passes the same index to the helper. That index now names
        /// the entry that followed, or one past the end if the last was removed; with no current
        /// item nothing happens.
        /// </summary>
        private void delete_Click(object sender, RoutedEventArgs e)
        {
            PropertyValue myValue = _listBox.DataContext as PropertyValue;
            if (myValue != null)
            {
                ArrayList arTablet = stringToArrayList(myValue.StringValue);
                int intPos = _listBox.Items.CurrentPosition;
                if (intPos >= 0)
                {
                    arTablet.RemoveAt(intPos);
                    myValue.StringValue = arrayListToString(arTablet);
                    _listBox.ItemsSource = arTablet;
                    _helper.Update(intPos, "codeDisplay");
                    handleButtons();
                }
            }
        }

        /// <summary>
        /// Selects all text of the clicked display box and focuses it, unless an Escape is pending,
        /// in which case it only clears the flag.
        /// </summary>
        private void codeDisplay_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bprocessingEscape)
            {
                bprocessingEscape = false;
                return;
            }
            TextBox theBox = sender as TextBox;
            if (theBox != null)
            {
                _helper.SetCurrentItem(sender);
                theBox.SelectAll();
                theBox.Focus();
                handleButtons();
            }
        }

        private void codeDisplay_GotFocus(object sender, RoutedEventArgs e)
        {
            _helper.SetCurrentItem(sender);
            handleButtons();
        }

        private void codeDisplay_LostFocus(object sender, RoutedEventArgs e)
        {
            if (bprocessingEscape)
            {
                bprocessingEscape = false;
                return;
            }
            TextBox theBox = sender as TextBox;
            if (theBox != null)
            {
                _helper.SetCurrentItem(sender);
                PropertyValue myValue = _listBox.DataContext as PropertyValue;
                if (myValue != null)
                {
                    ArrayList arTablet = stringToArrayList(myValue.StringValue);
                    int intPos = _listBox.Items.CurrentPosition;
                    if (intPos >= 0)
                    {
                        string sItem = _listBox.Items.CurrentItem.ToString();
                        string sValue;
                        // Commits the display part. The current entry keeps its text after the
                        // first "~t" and gets the box text in front, so "Red~t1" edited to
                        // "Crimson" becomes "Crimson~t1"; an entry with no "~t" is taken whole as
                        // the value part.
                        int intPos2 = sItem.IndexOf("~t");
                        if (intPos2 >= 0)
                            sValue = sItem.Substring(intPos2 + 2);
                        else sValue = sItem;
                        arTablet.RemoveAt(intPos);
                        sValue = theBox.Text + "~t" + sValue;
                        arTablet.Insert(intPos, sValue);
                        _helper.SetCurrentItem(sender);
                        myValue.StringValue = arrayListToString(arTablet);
                        // Assigning a new ItemsSource replaces the collection view, so the current
                        // position is set back to the edited row afterwards.
                        _listBox.ItemsSource = arTablet;
                        _listBox.Items.Refresh();
                        _listBox.Items.MoveCurrentToPosition(intPos);
                    }
                }
                handleButtons();
            }
        }

        /// <summary>
        /// Escape only sets the pending flag. Tab moves on to the row's codeValue box in direction
        /// Right, or Up with Shift held; every other key just refreshes the buttons.
        /// </summary>
        private void codeDisplay_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                bprocessingEscape = true;
                return;
            }
            System.Windows.Input.FocusNavigationDirection direction = FocusNavigationDirection.Right;
           
            if (e.Key == Key.Tab)
            {
                if(e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                    direction = FocusNavigationDirection.Up;
                TextBox theBox = sender as TextBox;
                if (theBox != null)
                {
                    int intPos = _listBox.Items.CurrentPosition;
                    if (intPos >= 0)
                    {
                        // Makes sure containers for the rebound list exist before the helper is
                        // asked for the codeValue element of the same row.
                        _listBox.UpdateLayout();
                        _helper.SetNext(intPos, "codeValue", direction, true);
                    }
                }
            }
            handleButtons();
        }

        private void codeValue_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bprocessingEscape)
            {
                bprocessingEscape = false;
                return;
            }
            TextBox theBox = sender as TextBox;
            if (theBox != null)
            {
                _helper.SetCurrentItem(sender);
                theBox.SelectAll();
                theBox.Focus();
            }
            handleButtons();
        }

        private void codeValue_GotFocus(object sender, RoutedEventArgs e)
        {
            _helper.SetCurrentItem(sender);
            handleButtons();
        }

        /// <summary>
        /// Commits the value part: text before the first "~t" is kept and the box text replaces the
        /// rest, so "Red~t1" with "7" becomes "Red~t7". Returns at once if Loaded has not yet set
        /// _listBox.
        /// </summary>
        private void codeValue_LostFocus(object sender, RoutedEventArgs e)
        {
            if (bprocessingEscape)
            {
                bprocessingEscape = false;
                return;
            }
            if (_listBox == null)
                return;
            TextBox theBox = sender as TextBox;
            if (theBox != null)
            {
                _helper.SetCurrentItem(sender);
                int intPos = _listBox.Items.CurrentPosition;
                if (intPos >= 0)
                {
                    PropertyValue myValue = _listBox.DataContext as PropertyValue;
                    if (myValue != null)
                    {
                        ArrayList arTablet = stringToArrayList(myValue.StringValue);
                        string sItem = _listBox.Items.CurrentItem.ToString();
                        string sValue;
                        int intPos2 = sItem.IndexOf("~t");
                        if (intPos2 >= 0)
                            sValue = sItem.Substring(0, intPos2);
                        else sValue = sItem;
                        arTablet.RemoveAt(intPos);
                        sValue = sValue + "~t" + theBox.Text;
                        arTablet.Insert(intPos, sValue);
                        myValue.StringValue = arrayListToString(arTablet);
                        _listBox.ItemsSource = arTablet;
                        _listBox.Items.Refresh();
                        // The bound check keeps MoveCurrentToPosition within the rebound list.
                        if (intPos < _listBox.Items.Count)
                            _listBox.Items.MoveCurrentToPosition(intPos);
                    }
                }
                handleButtons();
            }
        }

        /// <summary>
        /// Tab first commits the value box the same way codeValue_LostFocus does, then moves to a
        /// codeDisplay box: Down for plain Tab, Left with Shift.
        /// </summary>
        private void codeValue_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                bprocessingEscape = true;
                return;
            }
            FocusNavigationDirection direction = FocusNavigationDirection.Down;
            
            if(e.Key == Key.Tab)
            {
                if(e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                    direction = FocusNavigationDirection.Left;
                TextBox theBox = sender as TextBox;
                if (theBox != null)
                {
                    int intPos = _listBox.Items.CurrentPosition;
                    if (intPos >= 0)
                    {
                        PropertyValue myValue = _listBox.DataContext as PropertyValue;
                        if (myValue != null)
                        {
                            ArrayList arTablet = stringToArrayList(myValue.StringValue);
                            string sItem = _listBox.Items.CurrentItem.ToString();
                            string sValue;
                            int intPos2 = sItem.IndexOf("~t");
                            if (intPos2 >= 0)
                                sValue = sItem.Substring(0, intPos2);
                            else sValue = sItem;
                            arTablet.RemoveAt(intPos);
                            sValue = sValue + "~t" + theBox.Text;
                            arTablet.Insert(intPos, sValue);
                            myValue.StringValue = arrayListToString(arTablet);
                            _listBox.ItemsSource = arTablet;
                            _listBox.Items.Refresh();
                        }
                    }
                    // Plain Tab on the last row appends a new default entry instead of moving, and
                    // marks the key handled. The test also holds in an empty list with no current
                    // item, since -1 equals 0 minus 1.
                    if (intPos == _listBox.Items.Count - 1 && direction == FocusNavigationDirection.Down)
                    {
                        _listBox.Items.Refresh();
                        add_Click(pb_add, null);
                        e.Handled = true;
                    }
                    else if (intPos >= 0)
                    {
                        _listBox.UpdateLayout();
                        _helper.SetNext(intPos, "codeDisplay", direction, true);
                    }
                }
            }
            handleButtons();
        }
        #endregion
        /// <summary>
        /// Joins entries with '/' and trims trailing slashes, so ["A", "B"] gives "A/B". Trailing
        /// empty entries vanish too, e.g. ["A", ""] gives "A".
        /// </summary>
        private string arrayListToString(ArrayList arr)
        {
            string strData = "";
            foreach (string str in arr)
            {
                strData = strData + str + "/";
            }
            return strData.TrimEnd('/');
        }

        /// <summary>
        /// Splits on '/' into a new ArrayList; null or empty input yields an empty list, and "A/B/"
        /// yields "A", "B" and an empty third entry.
        /// </summary>
        private ArrayList stringToArrayList(string value)
        {
            ArrayList arTablet = new ArrayList();
            if (!string.IsNullOrEmpty(value))
            {
                string[] values = value.Split('/');
                foreach (string v in values)
                {
                    arTablet.Add(v);
                }
            }
            return arTablet;
        }
    }
}
