/*
 * Edits, inside a WPF designer property editor, the collection held by a PropertyValue whose items
 * are DropDownPictureListBoxItem, PictureListBoxItem or ListViewItem objects. Each row has a text
 * field and a picture-index field, which the helper addresses as itemText and itemIndex. Moves,
 * adds, inserts and deletes follow one round trip: _helper builds an ArrayList from the
 * collection, the list is changed, the helper writes it back, ItemsSource is rebound, the helper
 * gets the row to target, and handleButtons refreshes the buttons. The list's CurrentPosition is
 * the shared notion of the selected row. bSkipFocusChange carries a one-shot signal that makes the
 * next mouse-up or lost-focus handler return without acting.
 */
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Services;
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for ItemsAndIndexListControl.xaml
    /// </summary>
    public partial class ItemsAndIndexListControl : UserControl
    {
        /// <summary>
        /// Set in UserControl_Loaded. The two LostFocus handlers return while it is still null; the
        /// other handlers assume that load has run.
        /// </summary>
        System.Windows.Controls.ListBox _listBox = null;       
        /// <summary>
        /// Taken from the list's DataContext. It stays null when the DataContext is not a
        /// PropertyValue, which puts the control into its disabled notice state.
        /// </summary>
        PropertyValue propertyValue = null;
        /// <summary>
        /// One-shot flag, set by Escape, by a rejected picture index, or by Tab past the last row.
        /// It is cleared by the next PreviewMouseUp or LostFocus handler that sees it, and that
        /// handler then skips its work.
        /// </summary>
        bool bSkipFocusChange = false;
        /// <summary>
        /// Does the ArrayList round trip, row targeting and current-item handling for _listBox.
        /// </summary>
        ListBoxHelper _helper = null; 

        /// <summary>
        /// Chooses the item type that add and insert create: "DDPLB", "PLB" or "LV". With any other
        /// value they create nothing.
        /// </summary>
        public static DependencyProperty ListTypeProperty = DependencyProperty.Register(
            "ListType", typeof(string), typeof(ItemsAndIndexListControl),
            new FrameworkPropertyMetadata(null));

        public string ListType
        {
            get { return (string)GetValue(ListTypeProperty); }
            set { SetValue(ListTypeProperty, value); }
        }

        public ItemsAndIndexListControl()
        {
            InitializeComponent();
        }

        private void handleButtons()
        {
            // pos is 1-based, so 0 means no current row. For example, with 3 rows and the second
            // current, pos is 2 and count is 3, which enables both Up and Down.
            int pos = _listBox.Items.CurrentPosition + 1;
            int count = _listBox.Items.Count;

            pb_insert.Enabled = pos > 0;                  // Insert:  enabled when some row selected
            pb_add.Enabled = true;                        // Add:     always enabled
            pb_delete.Enabled = pos > 0;                  // Delete:  enabled when some row selected            
            pb_down.Enabled = pos < count;                // Down:    disabled if current pos is last item
            pb_up.Enabled = pos > 1;                      // Up:      disabled if current pos is first item
        }

        /// <summary>
        /// Sets _listBox, _helper and propertyValue, which the button and field handlers use.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            var thisControl = sender as ItemsAndIndexListControl;
            if (thisControl == null)
                return;
            _listBox = thisControl.itemsList;
            _helper = new ListBoxHelper(_listBox);
            // Lays out the list so its rows are generated before the current position is set and a
            // field is targeted.
            _listBox.UpdateLayout();
            _listBox.Items.MoveCurrentToPosition(0);
            
            // Only a PropertyValue DataContext with a non-null collection enables editing;
            // otherwise the branch below shows a disabled notice row instead.
            if(_listBox.DataContext is PropertyValue)
                propertyValue = (PropertyValue)_listBox.DataContext;     
            
            // show items list if propertyValue exists and collection has some items, 
            if(propertyValue != null && propertyValue.Collection != null)
            {
                if (_listBox.Items.Count > 0)
                {
                    _listBox.Items.MoveCurrentToPosition(0);
                    // Targets the text field of the first row.
                    _helper.SetNext(0, "itemText", FocusNavigationDirection.Last, false);                    
                }
                else
                    add_Click(this, null);                  // if items list is empty, then add an empty item and setfocus to it
                // Runs after the possible add, so the buttons match the final row count.
                handleButtons();
            }
            else              
            {
                // show notification: items can't be browsed since multiple items were selected.   
                ArrayList alist = new ArrayList(1);
                // Replaces the binding with a one-row notice list and disables the list and all
                // five buttons, so none of the edit handlers can be reached from the UI.
                alist.Add(new ListBoxItem("Editing Items of multiple selection not supported."));
                _listBox.ItemsSource = alist;
                _listBox.SelectedIndex = -1;
                _listBox.IsEnabled = false;
                _listBox.UpdateLayout();      
                pb_insert.Enabled = false;
                pb_add.Enabled = false;
                pb_delete.Enabled = false;
                pb_down.Enabled = false;
                pb_up.Enabled = false;
            }
        }

        private void up_Click(object sender, RoutedEventArgs e)
        {
            int newIndex = 0;
            // The helper builds this ArrayList from propertyValue's collection. The change is made
            // on the list, which is then written back in one step.
            ArrayList alist = _helper.collectionToArrayList(propertyValue);
            if(alist.Count > 0)
            {
                // CurrentPosition is -1 when no row is current, which makes the guard below fail.
                int currentIndex = _listBox.Items.CurrentPosition;
                newIndex = currentIndex - 1;
                
                // update index in itemList
                if(newIndex >= 0 && newIndex < _listBox.Items.Count && currentIndex >= 0)
                {
                    PropertyValue currentItem = _listBox.Items.CurrentItem as PropertyValue;
                    // Removes the current entry and reinserts the row's value one slot higher. For
                    // example, rows A, B, C with C current give A, B after the removal and A, C, B
                    // after the insert at 1.
                    alist.RemoveAt(currentIndex);
                    if (currentItem != null)
                    {
                        if (currentItem.Value is DropDownPictureListBoxItem)
                        {
                            DropDownPictureListBoxItem oldItem = currentItem.Value as DropDownPictureListBoxItem;                                    
                            alist.Insert(newIndex, oldItem);
                        }
                        else if (currentItem.Value is PictureListBoxItem)
                        {
                            PictureListBoxItem oldItem = currentItem.Value as PictureListBoxItem;                                                               
                            alist.Insert(newIndex, oldItem);
                        }
                        else if (currentItem.Value is ListViewItem)
                        {
                            ListViewItem oldItem = currentItem.Value as ListViewItem;
                            alist.Insert(newIndex, oldItem);
                        }                        
                    }
                }
                // Writes the list back even when nothing moved, as on the top row. It then rebinds
                // ItemsSource and passes newIndex to _helper.Update so the moved row is the one
                // targeted.
                _helper.arrayListToCollection(alist, propertyValue);
                _listBox.ItemsSource = propertyValue.Collection;
                _helper.Update(newIndex, "itemText");
                handleButtons();
            }
        }

        private void down_Click(object sender, RoutedEventArgs e)
        {
            int newIndex = 0;
            ArrayList alist = _helper.collectionToArrayList(propertyValue);
            if (alist.Count > 0)
            {
                int currentIndex = _listBox.Items.CurrentPosition;
                // The guard below checks only the upper bound, because currentIndex + 1 is never
                // negative once currentIndex >= 0.
                newIndex = currentIndex + 1;
                
                // update index in itemList
                if (newIndex < _listBox.Items.Count && currentIndex >= 0)
                {
                    PropertyValue currentItem = _listBox.Items.CurrentItem as PropertyValue;
                    // Same round trip as up_Click, one slot lower. For example, rows A, B, C with
                    // A current give B, C after the removal and B, A, C after the insert at 1.
                    alist.RemoveAt(currentIndex);                    
                    
                    if (currentItem != null)
                    {
                        if (currentItem.Value is DropDownPictureListBoxItem) 
                        {
                            DropDownPictureListBoxItem oldItem = currentItem.Value as DropDownPictureListBoxItem;                                 
                            alist.Insert(newIndex, oldItem );
                        }
                        if (currentItem.Value is PictureListBoxItem)
                        {
                            PictureListBoxItem oldItem = currentItem.Value as PictureListBoxItem;
                            alist.Insert(newIndex, oldItem);
                        }
                        if (currentItem.Value is ListViewItem)
                        {
                            ListViewItem oldItem = currentItem.Value as ListViewItem;
                            alist.Insert(newIndex, oldItem);
                        }
                    }
                }
                _helper.arrayListToCollection(alist, propertyValue);
                _listBox.ItemsSource = propertyValue.Collection;
                _helper.Update(newIndex, "itemText");
                handleButtons();
            }
        }
        // add item at the end of list
        private void add_Click(object sender, RoutedEventArgs e)
        {
            ArrayList alist = _helper.collectionToArrayList(propertyValue);
            int newIndex = -1;
            if (ListType == "DDPLB")
            {
                DropDownPictureListBoxItem newItem = new DropDownPictureListBoxItem();
                newItem.PictureIndex = 1;
                newItem.Item = "";
                // ArrayList.Add returns the new entry's index, which becomes the row to target.
                // New items start with picture index 1 and empty text.
                newIndex = alist.Add(newItem);
            }
            else if (ListType == "PLB")
            {
                PictureListBoxItem newItem = new PictureListBoxItem();
                newItem.PictureIndex = 1;
                newItem.Item = "";
                newIndex = alist.Add(newItem);
            }
            else if (ListType == "LV")
            {
                ListViewItem newItem = new ListViewItem();
                newItem.PictureIndex = 1;
                newItem.Item = "";
                newIndex = alist.Add(newItem);
            }
            // With an unknown ListType nothing was added, and newIndex stays -1.
            _helper.arrayListToCollection(alist, propertyValue);
            _listBox.ItemsSource = propertyValue.Collection;            
            _helper.Update(newIndex, "itemText");
            handleButtons();
        }

        // insert new item ahead of current focused items
        private void insert_Click(object sender, RoutedEventArgs e)
        {
            ArrayList alist = _helper.collectionToArrayList(propertyValue);
            // The new item takes the current row's index and pushes the current item down. With no
            // current row (-1), the item is appended and its returned index is used instead.
            int newIndex = _listBox.Items.CurrentPosition;

            if (ListType == "DDPLB")
            {
                DropDownPictureListBoxItem newItem = new DropDownPictureListBoxItem();
                newItem.PictureIndex = 1;
                newItem.Item = "";
                if (newIndex >= 0)
                    alist.Insert(newIndex, newItem);
                else
                    newIndex = alist.Add(newItem);
            }
            else if (ListType == "PLB")
            {
                PictureListBoxItem newItem = new PictureListBoxItem();
                newItem.PictureIndex = 1;
                newItem.Item = "";
                if (newIndex >= 0)
                    alist.Insert(newIndex, newItem);
                else
                    newIndex = alist.Add(newItem);
            }
            else if (ListType == "LV")
            {
                ListViewItem newItem = new ListViewItem();
                newItem.PictureIndex = 1;
                newItem.Item = "";
                if (newIndex >= 0)
                    alist.Insert(newIndex, newItem);
                else
                    newIndex = alist.Add(newItem);
            }
            _helper.arrayListToCollection(alist, propertyValue);
            _listBox.ItemsSource = propertyValue.Collection;
            _helper.Update(newIndex, "itemText");
            handleButtons();
        }
        
        // delete item at current focused item
        private void delete_Click(object sender, RoutedEventArgs e)
        {
            ArrayList alist = _helper.collectionToArrayList(propertyValue);
            // With no current row (-1) the handler does nothing.
            int index = _listBox.Items.CurrentPosition;
            if (index >= 0)
            {
                alist.RemoveAt(index);
                _helper.arrayListToCollection(alist, propertyValue);
                _listBox.ItemsSource = propertyValue.Collection;
                // Targets the same index afterwards, which now holds the row that followed the
                // deleted one.
                _helper.Update(index, "itemText");
                handleButtons();
            }
        }
        
        private void itemText_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Consumes the one-shot flag, so the first mouse-up after it was set is ignored.
            if (bSkipFocusChange)
            {
                bSkipFocusChange = false;
                return;
            }
            _helper.SetCurrentItem(sender);
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                int caretIndex = textBox.CaretIndex;
                int textLength = textBox.Text.Length;
                // Selects all text unless the caret sits at the end. For example, clicking inside
                // "abc" at caret 1 selects all, while caret 3 leaves the caret in place.
                if (caretIndex < textLength)
                {
                    textBox.SelectAll();
                }
                textBox.Focus();
            }
        }

        private void itemText_GotFocus(object sender, RoutedEventArgs e)
        {
            // Refreshes the buttons for the row whose field gained focus.
            _helper.SetCurrentItem(sender);
            handleButtons();
        }
                
        private void itemText_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_listBox == null)
                return;
            // After Escape, this focus loss returns without writing the box text to the item.
            if (bSkipFocusChange)
            {
                bSkipFocusChange = false;
                return;
            }
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                _helper.SetCurrentItem(sender);
                ArrayList alist = _helper.collectionToArrayList(propertyValue);   
                int currentIndex = _listBox.Items.CurrentPosition;
                if (currentIndex >= 0)
                {
                    // Writes the box text into the current row's value: into Item for the two
                    // picture list types, and into Label for ListViewItem. The value is then
                    // stored back at the same index.
                    PropertyValue currentItem = _listBox.Items.CurrentItem as PropertyValue;
                    if (currentItem != null)
                    {
                        if (currentItem.Value is DropDownPictureListBoxItem)
                        {
                            DropDownPictureListBoxItem item = currentItem.Value as DropDownPictureListBoxItem;
                            item.Item = textBox.Text;
                            alist[currentIndex] = item;
                        }
                        else if (currentItem.Value is PictureListBoxItem)
                        {
                            PictureListBoxItem item = currentItem.Value as PictureListBoxItem;
                            item.Item = textBox.Text;
                            alist[currentIndex] = item;
                        }
                        else if (currentItem.Value is ListViewItem)
                        {
                            ListViewItem item = currentItem.Value as ListViewItem;
                            item.Label = textBox.Text;
                            alist[currentIndex] = item;
                        }
                    }
                    _helper.arrayListToCollection(alist, propertyValue);
                    // Makes the edited row current again after the write-back, before the buttons
                    // are refreshed.
                    _listBox.Items.MoveCurrentToPosition(currentIndex);
                    handleButtons();
                }
            }
        }

        private void itemText_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape only arms the skip flag; the following focus loss or mouse-up then does
            // nothing.
            if (e.Key == Key.Escape)
            {
                bSkipFocusChange = true;
                return;
            }
            _helper.SetCurrentItem(sender);            
            FocusNavigationDirection direction = FocusNavigationDirection.Right;
            // The direction is used only for Tab: Right for Tab and Up for Shift+Tab, when the
            // helper is asked for the row's itemIndex field.
            if (e.Key == Key.Tab && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                direction = FocusNavigationDirection.Up;
            }
            if (e.Key == Key.Tab)
            {
                int index = _listBox.Items.CurrentPosition;
                if (index >= 0)
                {
                    // Layout is updated so the target field exists before the helper looks for it.
                    _listBox.UpdateLayout();                          
                    _helper.SetNext(index, "itemIndex", direction, true);                   
                    handleButtons();
                }
            }
        }

        /// <summary>
        /// Same behaviour as itemText_PreviewMouseUp, for the picture-index field.
        /// </summary>
        private void itemIndex_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bSkipFocusChange)
            {
                bSkipFocusChange = false;
                return;
            }
            _helper.SetCurrentItem(sender);
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                int caretIndex = textBox.CaretIndex;
                int textLength = textBox.Text.Length;
                if (caretIndex < textLength)
                {
                    textBox.SelectAll();
                }
                textBox.Focus();
            }
        }
   
        private void itemIndex_GotFocus(object sender, RoutedEventArgs e)
        {
            _helper.SetCurrentItem(sender);
            handleButtons();
        }

        private void itemIndex_LostFocus(object sender, RoutedEventArgs e)
        {
            if (_listBox == null)
                return;
            if (bSkipFocusChange)
            {
                bSkipFocusChange = false;
                return;
            }   
            // The list is fetched before validation; a rejected value returns before anything is
            // written back.
            ArrayList alist = _helper.collectionToArrayList(propertyValue);
            var textBox = sender as TextBox;
            if (textBox != null)
            {
                int currentIndex = _listBox.Items.CurrentPosition;
                if (currentIndex >= 0)
                {
                    _helper.SetCurrentItem(sender);
                    int pic_index = 1;
                    try
                    {
                        // Non-numeric or overflowing text makes int.Parse throw. The catch shows
                        // the error, arms the skip flag and returns without changing the item.
                        pic_index = int.Parse(textBox.Text);
                    }
                    catch (Exception)
                    {
                        System.Windows.MessageBox.Show(Properties.Resources.PictureIndexErrorMsg, Properties.Resources.PictureIndexErrorTitle);
                        e.Handled = true;
                        bSkipFocusChange = true;
                        // Selecting and focusing at Background priority runs after the current
                        // focus change finishes, so focus returns to the rejected box. The skip
                        // flag makes the next mouse-up or lost-focus handler return once.
                        textBox.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate {
                            textBox.SelectAll();
                            textBox.Focus();
                        }));                        
                        return;
                    }
                    // Accepts 1 to 32767 inclusive. For example, 0 or 40000 is rejected, and the
                    // box is reset to "1" before focus returns to it.
                    if (pic_index < 1 || pic_index > 32767)
                    {
                        System.Windows.MessageBox.Show(Properties.Resources.PictureIndexErrorMsg, Properties.Resources.PictureIndexErrorTitle);
                        textBox.Text = "1";
                        e.Handled = true;
                        bSkipFocusChange = true;
                        textBox.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate {
                            textBox.SelectAll();
                            textBox.Focus();
                        }));     
                        return;
                    }
                    PropertyValue currentItem = _listBox.Items.CurrentItem as PropertyValue;
                    if (currentItem != null)
                    {
                        if (currentItem.Value is DropDownPictureListBoxItem)
                        {
                            DropDownPictureListBoxItem item = currentItem.Value as DropDownPictureListBoxItem;
                            // The new index is set directly on the current row's value object.
                            item.PictureIndex = pic_index;
                        }
                        else if (currentItem.Value is PictureListBoxItem)
                        {
                            PictureListBoxItem item = currentItem.Value as PictureListBoxItem;
                            item.PictureIndex = pic_index;
                        }
                        else if (currentItem.Value is ListViewItem)
                        {
                            ListViewItem item = currentItem.Value as ListViewItem;
                            item.PictureIndex = pic_index;
                        }                        
                    }
                    _helper.arrayListToCollection(alist, propertyValue);
                    _listBox.ItemsSource = propertyValue.Collection;
                    // After the write-back, the current position moves one row down when a next
                    // row exists. The view is then refreshed so it shows the new index.
                    currentIndex = currentIndex + 1;
                    if(currentIndex < _listBox.Items.Count)
                        _listBox.Items.MoveCurrentToPosition(currentIndex);
                    _listBox.Items.Refresh();                    
                }
                handleButtons();
            }
        }

        private void itemIndex_KeyUp(object sender, KeyEventArgs e)
        {
            // Escape arms the skip flag, as in itemText_KeyUp.
            if (e.Key == Key.Escape)
            {
                bSkipFocusChange = true;
                return;
            }
            _helper.SetCurrentItem(sender);
            // When the helper is asked for the next itemText field, Tab uses Down and Shift+Tab
            // uses Left.
            FocusNavigationDirection direction = FocusNavigationDirection.Down;
            if (e.Key == Key.Tab && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                direction = FocusNavigationDirection.Left;
            }
            if (e.Key == Key.Tab)
            {
                var textBox = sender as TextBox;
                if (textBox != null)
                {
                    int currentIndex = _listBox.Items.CurrentPosition;
                    if (currentIndex >= 0)
                    {
                        int pic_index = 1;
                        try
                        {
                            // Same parsing and 1 to 32767 check as itemIndex_LostFocus; a rejected
                            // value returns before any navigation.
                            pic_index = int.Parse(textBox.Text);
                        }
                        catch (Exception)
                        {
                            System.Windows.MessageBox.Show(Properties.Resources.PictureIndexErrorMsg, Properties.Resources.PictureIndexErrorTitle);
                            e.Handled = true;
                            bSkipFocusChange = true;
                            textBox.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate {
                                textBox.SelectAll();
                                textBox.Focus();
                            }));     
                            return;
                        }
                        if (pic_index < 1 || pic_index > 32767)
                        {
                            System.Windows.MessageBox.Show(Properties.Resources.PictureIndexErrorMsg, Properties.Resources.PictureIndexErrorTitle);
                            textBox.Text = "1";
                            e.Handled = true;
                            bSkipFocusChange = true;
                            textBox.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.ThreadStart(delegate {
                                textBox.SelectAll();
                                textBox.Focus();
                            })); 
                            return;
                        }
                        PropertyValue currentItem = _listBox.Items.CurrentItem as PropertyValue;
                        if (currentItem != null)
                        {
                            if (currentItem.Value is DropDownPictureListBoxItem)
                            {
                                DropDownPictureListBoxItem item = currentItem.Value as DropDownPictureListBoxItem;
                                item.PictureIndex = pic_index;
                            }
                            else if (currentItem.Value is PictureListBoxItem)
                            {
                                PictureListBoxItem item = currentItem.Value as PictureListBoxItem;
                                item.PictureIndex = pic_index;
                            }
                            else if (currentItem.Value is ListViewItem)
                            {
                                ListViewItem item = currentItem.Value as ListViewItem;
                                item.PictureIndex = pic_index;
                            }                            
                        }
                    }
                    // Rebinds ItemsSource even when no row is current. The PictureIndex change
                    // above is made on the value object, without the ArrayList round trip.
                    _listBox.ItemsSource = propertyValue.Collection;
                    // Tab on the last row appends a new row. For example, with 3 rows and the
                    // third current, currentIndex 2 equals Count - 1.
                    if( currentIndex == _listBox.Items.Count - 1 && direction == FocusNavigationDirection.Down)
                    {
                        // Set before appending, so the next LostFocus or PreviewMouseUp handler
                        // returns without acting.
                        bSkipFocusChange = true;
                        _listBox.Items.Refresh();
                        add_Click(pb_add, null);
                        e.Handled = true;
                    }
                    else if (currentIndex >= 0)
                    {
                        _listBox.UpdateLayout();                          
                        // Layout is updated so the target row's field exists before the helper
                        // moves to it in the chosen direction.
                        _helper.SetNext(currentIndex, "itemText", direction, true);                            
                    }
                }
            }
            // Also runs for keys other than Tab; only the Escape and rejected-input paths return
            // before it.
            handleButtons();
        }
    }
}
