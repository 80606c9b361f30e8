/*
 * Edits a comma-separated list of picture names held in a designer PropertyValue, shown as one
 * ListBox row per entry, each with a picture drop-down and a browse button. Each button handler
 * reads StringValue, splits it into an ArrayList, and changes it at the ListBox's current
 * position. It then writes the joined string back and resets ItemsSource, so the property string,
 * not the ListBox, holds the data. Focus and key handlers first make the sender's row current
 * through the helper, then move focus between the row's controls and refresh the button states.
 * Releasing Escape sets a flag that makes the next mouse or lost-focus handler return without
 * acting.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Win32;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public partial class PictureListControl : UserControl, IStyleConnector
    {
        private System.Windows.Controls.ListBox _listBox;
        private ListBoxHelper _helper;
        /// <summary>
        /// Set when Escape is released in a row control. The first of PreviewMouseUp,
        /// PreviewMouseDown or LostFocus to run clears it and skips its work, so an escaped edit is
        /// not written to the property.
        /// </summary>
        private bool bprocessingEscape = false;

        /// <summary>
        /// Entry used for every new row created by add and insert.
        /// </summary>
        private string sDefault = "Blank!";
        
        public PictureListControl()
        {          
            InitializeComponent();
            Sybase.EvmeLin.UIServices.Interfaces.IPBDesignerTarget client = new Sybase.EvmeLin.DesignerServices.pbDesignerTarget();
            bool gotProperties = client.GetGotProperties();
            // If the designer target reports that properties are not loaded, the constructor
            // requests a "properties" update and blocks until the done signal is set.
            if (gotProperties == false)
            {
                System.Threading.EventWaitHandle startServerSignal = ((Sybase.EvmeLin.UIServices.Interfaces.IPBDesignerServer)client).StartServerSignal;
                System.Threading.EventWaitHandle serverDoneSignal = ((Sybase.EvmeLin.UIServices.Interfaces.IPBDesignerServer)client).ServerDoneSignal;

                // The update type is set before the start signal so it is already in place when
                // the signal fires.
                client.SetUpdateType("properties");
                startServerSignal.Set();

                //Wait for sever to finish
                serverDoneSignal.WaitOne();
            }
        }

        /// <summary>
        /// Shifts the zero-based CurrentPosition to one-based, so 0 means no current row. Example
        /// with 3 rows: pos 1 disables up, and pos 3 disables down. Pos 0 disables insert, delete
        /// and up but leaves down enabled, since 0 &lt; 3. Add is always enabled.
        /// </summary>
        private void handleButtons()
        {
            int pos = pictureList.Items.CurrentPosition + 1;
            int max = pictureList.Items.Count;

            pb_insert.Enabled = (pos > 0);
            pb_add.Enabled = true;
            pb_delete.Enabled = (pos > 0);
            pb_down.Enabled = (pos < max);
            pb_up.Enabled = (pos > 1);
        }
        /// <summary>
        /// On load, binds the ListBox to the split property string and focuses the first row's
        /// drop-down when there are entries. Otherwise it appends a default row, so the list never
        /// opens empty.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {            
            //Locate ListBox
            PictureListControl control = sender as PictureListControl;
            if (control == null)
                return;

            _listBox = control.pictureList;
            _helper = new ListBoxHelper(_listBox);
            string[] arrayList = null;
            
            PropertyValue pv = _listBox.DataContext as PropertyValue;
            if (pv != null)
            {
                // An empty string leaves arrayList null, so ItemsSource is cleared and the else
                // branch below adds the first row.
                if (pv.StringValue.Length > 0)
                {
                    //value from .psr might change from original to be blank string                   
                    arrayList = pv.StringValue.Split(',');
                    
                }
                _listBox.ItemsSource = arrayList;                
            }

            if (arrayList != null && arrayList.Length > 0)
            {
                // UpdateLayout makes the rows exist before the helper is asked to focus row 0's
                // pictureDD.
                _listBox.UpdateLayout();
                _listBox.Items.MoveCurrentToPosition(0);
                _helper.SetNext(0, "pictureDD", FocusNavigationDirection.Last, false);
            }
            else
            {
                //add first row
                add_Click(this, null);               
            }
            handleButtons();
        }

        /// <summary>
        /// Moves the current entry up one row by removing it and reinserting it at pos - 1.
        /// Example: with a,b,c and c current (pos 2), the list becomes a,c,b and row 1 is
        /// refreshed. On the first row, row is -1 and nothing moves, but the string is still
        /// written back and the list is rebound.
        /// </summary>
        private void up_Click(object sender, RoutedEventArgs e)
        {
            PropertyValue pv = _listBox.DataContext as PropertyValue;
            if (pv != null)
            {
                int row = 0;
                ArrayList arrayList = stringToArrayList(pv.StringValue);

                if (arrayList.Count > 0)
                {
                    int pos = _listBox.Items.CurrentPosition;
                    row = pos - 1;
                    if (row >= 0 && row < _listBox.Items.Count && pos >= 0)
                    {
                        string value = _listBox.Items.CurrentItem.ToString();
                        //remove & insert will the move the position
                        arrayList.RemoveAt(pos); 
                        arrayList.Insert(row, value); 
                    }
                    pv.StringValue = arrayListToString(arrayList); //update datacontext 
                    _listBox.ItemsSource = arrayList;
                    
                    _helper.Update(row, "pictureDD"); 
                    handleButtons();
                }
            }
        }

        /// <summary>
        /// Mirror of up_Click: removes the current entry and reinserts it at pos + 1. Example: with
        /// a,b,c and a current, removal leaves b,c and insertion at 1 gives b,a,c. On the last row,
        /// row equals Count and the order is unchanged.
        /// </summary>
        private void down_Click(object sender, RoutedEventArgs e)
        {
            PropertyValue pv = _listBox.DataContext as PropertyValue;
            if (pv != null)
            {
                int row = 0;
                ArrayList arrayList = stringToArrayList(pv.StringValue);

                if (arrayList.Count > 0)
                {
                    int pos = _listBox.Items.CurrentPosition;
                    row = pos + 1;
                    if (row < _listBox.Items.Count && pos >= 0)
                    {
                        string oldItem = _listBox.Items.CurrentItem.ToString(); 
                        //removing item/row change the position.
                        arrayList.RemoveAt(pos);
                        arrayList.Insert(row, oldItem); 
                    }
                    pv.StringValue = arrayListToString(arrayList); //update datacontext  
                    _listBox.ItemsSource = arrayList;
                    
                    _helper.Update(row, "pictureDD");
                    handleButtons();
                }
                
            }
        }

        /// <summary>
        /// Appends the default entry; ArrayList.Add returns its index, which is the row passed to
        /// the helper. Load and tabbing past the last browse button also call this, with a null
        /// event argument.
        /// </summary>
        private void add_Click(object sender, RoutedEventArgs e)
        {
            PropertyValue pv = _listBox.DataContext as PropertyValue;
            if (pv != null)
            {               

                ArrayList arrayList = stringToArrayList(pv.StringValue);
                int position = arrayList.Add(sDefault);
                pv.StringValue = arrayListToString(arrayList); //update datacontext
                //Update the listBox to fire of the binding
                _listBox.ItemsSource = arrayList;               
                _helper.Update(position, "pictureDD");               
                
                handleButtons();       
            }
        }
        /// <summary>
        /// Inserts the default entry before the current row, pushing the current entry down. With
        /// no current row (pos -1), it appends instead, and pos becomes the new last index.
        /// </summary>
        private void insert_Click(object sender, RoutedEventArgs e)
        {
            PropertyValue pv = _listBox.DataContext as PropertyValue;
            if (pv != null)
            {              

                ArrayList arrayList = stringToArrayList(pv.StringValue);
                int pos = _listBox.Items.CurrentPosition;
                if (pos >= 0)
                    arrayList.Insert(pos, sDefault);
                else
                    pos = arrayList.Add(sDefault); 

                pv.StringValue = arrayListToString(arrayList); //update datacontext

                _listBox.ItemsSource = arrayList;                
                _helper.Update(pos, "pictureDD");
                
                handleButtons();
            }
        }
        /// <summary>
        /// Removes the current entry and does nothing when there is no current row. The helper gets
        /// the same index, which now holds the following entry, if any.
        /// </summary>
        private void delete_Click(object sender, RoutedEventArgs e)
        {
            PropertyValue pv = _listBox.DataContext as PropertyValue;
            if (pv != null)
            {                               
                ArrayList arrayList = stringToArrayList(pv.StringValue);
                int pos = _listBox.Items.CurrentPosition;
                if (pos >= 0)
                {                   
                    arrayList.RemoveAt(pos);
                    pv.StringValue = arrayListToString(arrayList); //update datacontext                    
                    _listBox.ItemsSource = arrayList;
                    _helper.Update(pos, "pictureDD");

                    handleButtons();
                }
            }
        }

        /// <summary>
        /// Picks an image file for the row whose browse button was clicked. SetCurrentItem makes
        /// that row current, so the CurrentPosition read below names it. A confirmed, non-empty
        /// file name replaces that row's entry in the property string.
        /// </summary>
        private void browseClicked(object sender, RoutedEventArgs e)
        {                          
            _helper.SetCurrentItem(sender);
            _listBox.Focus();                      
           
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = Properties.Resources.ImageTitle;
            ofd.Multiselect = false;
            ofd.Filter = Properties.Resources.ImageFilter;
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;

            // User presses OK
            if (ofd.ShowDialog() == true && !string.IsNullOrEmpty(ofd.FileName))
            {
                PropertyValue pv = _listBox.DataContext as PropertyValue;
                //Verify pv exist and form file selection exists        
                if (pv != null)
                {
                    ArrayList arrayList = stringToArrayList(pv.StringValue);                   
                    int pos = _listBox.Items.CurrentPosition;
                    if (pos>=0)
                    {
                        //Update datacontext and fire event
                        arrayList.RemoveAt(pos);
                        arrayList.Insert(pos,ofd.FileName);
                        pv.StringValue = arrayListToString(arrayList);
                        //Update the listBox to fire of the binding
                        _listBox.ItemsSource = arrayList;
                        // After rebinding, the current row is set back to pos before focus is
                        // moved to that row's drop-down.
                        _listBox.Items.Refresh();
                        _listBox.Items.MoveCurrentToPosition(pos);
                        _helper.SetNext(pos, "pictureDD", FocusNavigationDirection.Last, false);                         
                    }
                }
            }           
        }
        private void pictureDD_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (bprocessingEscape == true)
            {
                bprocessingEscape = false;
                return;
            }

            _helper.SetCurrentItem(sender);
            int pos = _listBox.Items.CurrentPosition;

            PictureDDControl myControl = sender as PictureDDControl;
            if (myControl != null)
            {
                TextBox tb = myControl.Template.FindName("PART_EditableTextBox", myControl) as TextBox;
                if (tb != null)
                {
                    // Example: with text "Blank!" (length 6), a caret at 2 selects all the text,
                    // while a caret at 6 leaves the selection as it is.
                    int cursorPos = tb.CaretIndex;
                    int length = tb.Text.Length;
                    if (cursorPos < length)
                        tb.SelectAll(); 
                    tb.Focus(); //focus on textbox, else if combo is closed, it jump to next control
                }

                handleButtons();
            }
            
        }
        /// <summary>
        /// Runs before the drop-down handles the press: makes its row current and passes that row's
        /// pictureDD to the helper.
        /// </summary>
        private void pictureDD_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (bprocessingEscape == true)
            {
                bprocessingEscape = false;
                return;
            }
            _helper.SetCurrentItem(sender);
            int pos = _listBox.Items.CurrentPosition;
            _helper.SetNext(pos, "pictureDD", FocusNavigationDirection.Last, false);           
            handleButtons();
        }
        private void pictureDD_GotFocus(object sender, RoutedEventArgs e)
        {
            _helper.SetCurrentItem(sender);
            handleButtons();
        }
        
        /// <summary>
        /// Commits the drop-down's edited text into its row of the property string. Only
        /// StringValue changes here; ItemsSource is not reset.
        /// </summary>
        private void pictureDD_LostFocus(object sender, RoutedEventArgs e)
        {
            if (bprocessingEscape == true)
            {
                bprocessingEscape = false;
                return;
            }

            PropertyValue pv = _listBox.DataContext as PropertyValue;
            if (pv != null)
            {
                ArrayList arrayList = stringToArrayList(pv.StringValue);
                _helper.SetCurrentItem(sender);               
                int pos = _listBox.Items.CurrentPosition;
                PictureDDControl myControl = sender as PictureDDControl;
                if (myControl!=null)
                {
                    if (pos >= 0)
                    {
                        //Get the string value                    
                        TextBox tb = myControl.Template.FindName("PART_EditableTextBox", myControl) as TextBox;
                        string picture = tb.Text;
                        //update list & datacontext
                        arrayList[pos] = picture;
                        pv.StringValue = arrayListToString(arrayList); 
                    }
                    handleButtons();
                }
            }
        }
        private void pictureDD_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // This is how we handle the Escape key if we need to
                bprocessingEscape = true;
                return;
            }

            _helper.SetCurrentItem(sender);
            FocusNavigationDirection fnd = FocusNavigationDirection.Right;

            // Shift+Tab also matches Key.Tab below, so it takes the same path with direction Up
            // instead of Right.
            if (e.Key == Key.Tab && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                fnd = FocusNavigationDirection.Up;
            }

            if (e.Key == Key.Tab)
            {
                PictureDDControl myControl = sender as PictureDDControl;
                if (myControl != null)
                {
                    int pos = _listBox.Items.CurrentPosition;
                    if (pos >= 0)
                    {
                        _listBox.UpdateLayout();
                        // Tab from a drop-down passes the same row's browse button to the helper;
                        // other keys only make the row current.
                        _helper.SetNext(pos, "browse", fnd, true);
                    }
                }
                handleButtons();
            }            
        }
        private void browse_GotFocus(object sender, RoutedEventArgs e)
        {
            _helper.SetCurrentItem(sender);
            handleButtons();
        }
        private void browse_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                // This is how we handle the Escape key if we need to
                bprocessingEscape = true;
                return;
            }

            _helper.SetCurrentItem(sender);
            // Tab searches Down toward a pictureDD, and Shift+Tab searches Left.
            FocusNavigationDirection fnd = FocusNavigationDirection.Down;

            if (e.Key == Key.Tab && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            {
                fnd = FocusNavigationDirection.Left;
            }
            
            if (e.Key == Key.Tab)
            {                
                Button myControl = sender as Button;
                if (myControl != null)
                {
                    int pos = _listBox.Items.CurrentPosition;
                    // Only a forward Tab on the last row appends a new default row through
                    // add_Click and marks the key handled; Shift+Tab there goes to the else branch
                    // instead.
                    if (pos == (_listBox.Items.Count - 1) && (fnd == FocusNavigationDirection.Down))
                    {
                        _listBox.Items.Refresh();
                        add_Click(pb_add, null);
                        e.Handled = true;
                    }
                    else if (_listBox.Items.CurrentPosition >= 0)
                    {
                        _listBox.UpdateLayout();
                        _helper.SetNext(pos, "pictureDD", fnd, true);
                    }

                }
                handleButtons();
            }
        }
        /// <summary>
        /// Joins entries by appending "picture," for each one, then cuts the final comma. Example:
        /// [a!, b!] builds "a!,b!," and returns "a!,b!"; an empty list returns "". Every element
        /// must be a string, or the foreach cast throws.
        /// </summary>
        private string arrayListToString(ArrayList arr)
        {
            string newValue = "";            
            foreach (string picture in arr)
            {            
                newValue += picture + ",";
            }
            return newValue.Length > 0 ? newValue.Substring(0, newValue.Length - 1) : newValue;
        }
        /// <summary>
        /// Splits the property string at commas. Only a blank string with an empty ListBox yields
        /// an empty list; a blank string while rows exist yields one entry holding that string, so
        /// "" becomes [""]. An entry that contains a comma comes back as two entries.
        /// </summary>
        private ArrayList stringToArrayList(string value)
        {
            ArrayList arrayList = new ArrayList();
            if (value.ToString().Trim() == "" && _listBox.Items.Count == 0)
            {
                return arrayList;
            }
            string[] pctures = value.Split(',');
            foreach (string picture in pctures)
            {
                arrayList.Add(picture);
            }
            return arrayList;
        }

        /// <summary>
        /// Clears every selection as soon as it is made; the handlers track the working row by
        /// Items.CurrentPosition, not by selection.
        /// </summary>
        private void pictureList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            _listBox.SelectedIndex = -1;
            e.Handled = true; //avoid bubbling since it's reselect and not a real user selection
        }
    }
}
