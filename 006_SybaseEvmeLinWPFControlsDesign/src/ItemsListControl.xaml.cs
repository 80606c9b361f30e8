/*
 * Provides an inline editor for a list-valued property, where each row is a text box over a
 * DropDownListBoxItem or ListBoxItem held in a PropertyValue collection. Each button handler
 * copies the collection into an ArrayList through ListBoxHelper, changes the copy, writes it back,
 * rebinds the list box, passes the affected index to the helper's Update and then refreshes button
 * states. The text-box handlers commit typed text on focus loss or Tab, and two flags keep the
 * focus changes from Escape and Tab from committing twice. Loaded must run first, because it sets
 * up the list box, the helper and the property value.
 */
using System;
using System.Collections;
using System.Security.Permissions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using Microsoft.Windows.Design.PropertyEditing;
using Sybase.EvmeLin.Utility;


namespace Sybase.EvmeLin.WPF.Controls.Design
{
   /// <summary>
   /// Interaction logic for ItemsListControl.xaml
   /// </summary>
   public partial class ItemsListControl : System.Windows.Controls.UserControl
   {
      /// <summary>
      /// Chooses the kind of item that add and insert create: "DDLB" for DropDownListBoxItem, "LB"
      /// for ListBoxItem; any other value creates nothing, though the collection is still
      /// rewritten.
      /// </summary>
      static public DependencyProperty ListTypeProperty =
          DependencyProperty.Register("ListType", typeof(string),
          typeof(ItemsListControl),
          new FrameworkPropertyMetadata(null));

      public string ListType
      {
         get { return (string)GetValue(ListTypeProperty); }
         set { SetValue(ListTypeProperty, value); }
      }

      private System.Windows.Controls.ListBox _listBox;

      public ItemsListControl()
      {
         this.InitializeComponent();
      }

      /// <summary>
      /// This is set in Loaded only when the list box's DataContext is a PropertyValue. The other
      /// handlers dereference it, and Loaded turns the buttons off when it or its Collection is
      /// null.
      /// </summary>
      private Microsoft.Windows.Design.PropertyEditing.PropertyValue propertyValue = null;
      /// <summary>
      /// True while the Tab handler commits text and moves focus, so the LostFocus caused by that
      /// move does not commit again.
      /// </summary>
      private bool bprocessingTab = false;
      private ListBoxHelper _helper;
      /// <summary>
      /// Set by an Escape key-up. The next PreviewMouseUp or LostFocus clears it and returns early,
      /// so that event neither selects text nor commits the typed text.
      /// </summary>
      private bool bprocessingEscape = false;

      private void handleButtons()
      {
        // CurrentPosition is zero-based and is -1 when there is no current item, so iPos is the
        // one-based row, or 0. With three rows and row 0 current, iPos is 1: insert and delete are
        // on, up is off and down is on.
        int iPos = itemsList.Items.CurrentPosition+1;
        int iCount = itemsList.Items.Count;

        pb_insert.Enabled = (iPos>0);
        pb_add.Enabled = true;
        pb_delete.Enabled = (iPos>0);
        pb_down.Enabled = (iPos<iCount);
        pb_up.Enabled = (iPos>1);

      }


      private void UserControl_Loaded(object sender, RoutedEventArgs e)
      {
         ItemsListControl ctlUser = sender as ItemsListControl;
         if (ctlUser == null)
            return;
         this._listBox = ctlUser.itemsList;
         this._helper = new ListBoxHelper(_listBox);
         // UpdateLayout forces a layout pass, so the item containers exist before the current item
         // is set and focus is moved.
         this._listBox.UpdateLayout();
         this._listBox.Items.MoveCurrentToPosition(0);

         if (this._listBox.DataContext is PropertyValue)
            this.propertyValue = (PropertyValue)this._listBox.DataContext;

         if (this.propertyValue != null && this.propertyValue.Collection != null)
         {
            if (this._listBox.Items.Count > 0)
            {
                this._listBox.Items.MoveCurrentToPosition(0);
                this._helper.SetNext(0, "itemText", FocusNavigationDirection.Last, false);
            }
            else
            {
                // An empty collection gets one blank row at once, so there is always a row to type
                // into.
                this.add_Click(this, null);
            }
            handleButtons();
         }
         else
         {        
            // With no single PropertyValue collection to edit, the list shows one disabled message
            // row and all five buttons are turned off.
            ArrayList list = new ArrayList(1);
            list.Add(new ListBoxItem("Editing Items of multiple selection not supported."));

            this._listBox.ItemsSource = list;
            this._listBox.SelectedIndex = -1;
            this._listBox.IsEnabled = false;
            this._listBox.UpdateLayout();

            this.pb_insert.Enabled = false;
            this.pb_add.Enabled = false;
            this.pb_delete.Enabled = false;
            this.pb_down.Enabled = false;
            this.pb_up.Enabled = false;
         }
      }

      private void up_Click(object sender, RoutedEventArgs e)
      {
         int newPost = 0;
         // Works on a copy: the current item is removed, its Value is reinserted one place higher,
         // and the copy then replaces the collection. With rows A, B, C and C current, newPost is
         // 1 and the result is A, C, B; on the top row newPost is -1 and nothing moves.
         ArrayList localList = this._helper.collectionToArrayList(this.propertyValue);
         System.Diagnostics.Debug.Assert(localList != null);

         if (localList.Count > 0)
         {
            int currentPost = this._listBox.Items.CurrentPosition;
            newPost = currentPost - 1;
            if ((newPost >= 0) && (newPost < this._listBox.Items.Count) && (currentPost >= 0))
            {
               // remove the item at currentPost
               PropertyValue pv = this._listBox.Items.CurrentItem as PropertyValue;
               localList.RemoveAt(currentPost);
               if (pv != null)
               {
                   if (pv.Value is DropDownListBoxItem)
                   {
                       DropDownListBoxItem ddlbi = pv.Value as DropDownListBoxItem;
                       localList.Insert(newPost, ddlbi);
                   }
                   else if (pv.Value is ListBoxItem)
                   {
                       ListBoxItem lbi = pv.Value as ListBoxItem;
                       localList.Insert(newPost, lbi);
                    }
               }
            }
            // set up the list with the new array
            this._helper.arrayListToCollection(localList, this.propertyValue);
            this._listBox.ItemsSource = this.propertyValue.Collection;
            this._helper.Update(newPost, "itemText");
            handleButtons();
         }
      }

      private void down_Click(object sender, RoutedEventArgs e)
      {
         int newPost = 0;
         // Mirrors up_Click. With A, B, C and A current, newPost is 1 and the result is B, A, C;
         // on the last row newPost equals Count and nothing moves.
         ArrayList localList = this._helper.collectionToArrayList(this.propertyValue);
         System.Diagnostics.Debug.Assert(localList != null);

         if (localList.Count > 0)
         {
            int currentPost = this._listBox.Items.CurrentPosition;
            newPost = currentPost + 1;
            if (newPost < this._listBox.Items.Count && currentPost >= 0)
            {
               // remove the item at currentPost
               PropertyValue pv = this._listBox.Items.CurrentItem as PropertyValue;
               localList.RemoveAt(currentPost);
               if (pv != null)
               {
                   if (pv.Value is DropDownListBoxItem)
                   {
                       DropDownListBoxItem ddlbi = pv.Value as DropDownListBoxItem;
                       localList.Insert(newPost, ddlbi);
                   }
                   else if (pv.Value is ListBoxItem)
                   {
                       ListBoxItem lbi = pv.Value as ListBoxItem;
                       localList.Insert(newPost, lbi);
                   }
               }
            }
            // set up the list with the new array
            this._helper.arrayListToCollection(localList, this.propertyValue);
            this._listBox.ItemsSource = this.propertyValue.Collection;
            this._helper.Update(newPost, "itemText");
            handleButtons();
         }
      }

      private void add_Click(object sender, RoutedEventArgs e)
      {
         // Appends a blank item of the ListType kind; ArrayList.Add returns the new index, which
         // Update receives. This is also called from Loaded for an empty list and from Tab on the
         // last row.
         ArrayList localList = this._helper.collectionToArrayList(this.propertyValue);
         System.Diagnostics.Debug.Assert(localList != null, "Should have at least an empty list");
         int index = -1;

         if (ListType == "DDLB")
         {
            index = localList.Add(new DropDownListBoxItem(""));
         }
         else if (ListType == "LB")
         {
            index = localList.Add(new ListBoxItem(""));
         }
         this._helper.arrayListToCollection(localList, this.propertyValue);
         this._listBox.ItemsSource = this.propertyValue.Collection;
         this._helper.Update(index, "itemText");
         handleButtons();
      }

      private void insert_Click(object sender, RoutedEventArgs e)
      {
         ArrayList localList = this._helper.collectionToArrayList(this.propertyValue);
         System.Diagnostics.Debug.Assert(localList != null, "Should have at least an empty list");
         // The blank item goes in before the current row and takes its index. With A, B, C and B
         // current, the list becomes A, blank, B, C and index stays 1; with no current row the
         // item is appended and index becomes the new last index.
         int index = this._listBox.Items.CurrentPosition;

         if (ListType == "DDLB")
         {
            DropDownListBoxItem newddlb = new DropDownListBoxItem("");
            if (index >= 0)
               localList.Insert(index, newddlb);
            else
               index = localList.Add(newddlb);
         }
         else if (ListType == "LB")
         {
            ListBoxItem newLBI = new ListBoxItem("");
            if (index >= 0)
               localList.Insert(index, newLBI);
            else
                index = localList.Add(newLBI);
         }
         this._helper.arrayListToCollection(localList, this.propertyValue);
         this._listBox.ItemsSource = this.propertyValue.Collection;
         this._helper.Update(index, "itemText");
         handleButtons();
      }

      private void delete_Click(object sender, RoutedEventArgs e)
      {
         ArrayList localList = this._helper.collectionToArrayList(this.propertyValue);
         System.Diagnostics.Debug.Assert(localList != null, "Should have at least an empty list");
         // Nothing happens without a current row. After removal, the same index holds the item
         // that followed the deleted one, and that index is passed to Update.
         int index = this._listBox.Items.CurrentPosition;

         if (index >= 0)
         {
            localList.RemoveAt(index);
            // set up the list with the new array
            this._helper.arrayListToCollection(localList, this.propertyValue);
            this._listBox.ItemsSource = this.propertyValue.Collection;
            this._helper.Update(index, "itemText");
            handleButtons();
         }
      }

      private void itemText_PreviewMouseUp(object sender, MouseButtonEventArgs e)
      {
         if (this.bprocessingEscape)
         {
            this.bprocessingEscape = false;
            return;
         }
         this._helper.SetCurrentItem(sender);
         TextBox tb = sender as TextBox;
         if (tb != null)
         {
            // The whole text is selected unless the caret is at the end: clicking inside "abc" at
            // caret 1 selects all, while an empty box selects nothing.
            int pos = tb.CaretIndex;
            int len = tb.Text.Length;
            if (pos < len )
            tb.SelectAll();
            tb.Focus();
         }
      }

      private void itemText_GotFocus(object sender, RoutedEventArgs e)
      { 
         this._helper.SetCurrentItem(sender);
         handleButtons();
      }

      private void itemText_LostFocus(object sender, RoutedEventArgs e)
      {
        if (this._listBox == null)
          return;

        if (this.bprocessingEscape)
        {
            this.bprocessingEscape = false;
            return;
        }
        TextBox tb = sender as TextBox;
        if (tb != null)
        {
            // The Tab handler has already committed the text and is moving focus itself.
            if (this.bprocessingTab)
                return;
            this._helper.SetCurrentItem(sender);
            // The copy is taken before the text is written into the current item's Item property,
            // and then written back. The list is refreshed and the current position is restored to
            // pos, so the edited row stays current.
            ArrayList localList = this._helper.collectionToArrayList(this.propertyValue);
            int pos = this._listBox.Items.CurrentPosition;
            if (pos >= 0)
            {             
                    PropertyValue pv = this._listBox.Items.CurrentItem as PropertyValue;
                    if (pv != null)
                    {
                        if (pv.Value is DropDownListBoxItem)
                        {
                            DropDownListBoxItem ddlbi = pv.Value as DropDownListBoxItem;
                            ddlbi.Item = tb.Text;
                        }
                        else if (pv.Value is ListBoxItem)
                        {
                            ListBoxItem lbi = pv.Value as ListBoxItem;
                            lbi.Item = tb.Text;
                        }       
                    }
                    this._helper.arrayListToCollection(localList, this.propertyValue);
                    this._listBox.ItemsSource = this.propertyValue.Collection;
                    this._listBox.Items.Refresh();
                    this._listBox.Items.MoveCurrentToPosition(pos);
            }
            handleButtons();
        }
      }

      private void itemText_KeyUp(object sender, KeyEventArgs e)
      {
        // Escape only sets the flag, which makes the following click or focus loss skip its work;
        // any other key clears the flag.
        if (e.Key == Key.Escape)
        {
            this.bprocessingEscape = true;
            return;
        }
        else
            this.bprocessingEscape = false;
        this._helper.SetCurrentItem(sender);

        FocusNavigationDirection direction = FocusNavigationDirection.Down;
        if (e.Key == Key.Tab && e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
            direction = FocusNavigationDirection.Up;
        if (e.Key == Key.Tab)
        {
            // Set before the commit and the focus move so that the resulting LostFocus returns
            // early; it is cleared at the end of this block.
            this.bprocessingTab = true;
            TextBox tb = sender as TextBox;
            if (tb != null)
            {

                int pos = this._listBox.Items.CurrentPosition;
                if (pos >= 0)
                {
                    PropertyValue pv = this._listBox.Items.CurrentItem as PropertyValue;
                    if (pv != null)
                    {
                        if (pv.Value is DropDownListBoxItem)
                        {
                            DropDownListBoxItem ddlbi = pv.Value as DropDownListBoxItem;
                            ddlbi.Item = tb.Text;
                        }
                        else if (pv.Value is ListBoxItem)
                        {
                            ListBoxItem lbi = pv.Value as ListBoxItem;
                            lbi.Item = tb.Text;
                        }
                    }
                }
                this._listBox.ItemsSource = this.propertyValue.Collection;
                // Tab forward from the last row appends a blank row (row 2 of three yields a
                // fourth row) and marks the key handled. Otherwise the helper moves to the
                // neighbouring row in the chosen direction; only Shift alone with Tab counts as
                // up.
                if (pos == this._listBox.Items.Count - 1 && direction == FocusNavigationDirection.Down)
                {
                    this._listBox.Items.Refresh();
                    this.add_Click(this.pb_add, null);
                    e.Handled = true;
                }
                else if (pos >= 0)
                {
                    this._listBox.UpdateLayout();
                    this._helper.SetNext( pos, "itemText", direction, true);
                }
                this.bprocessingTab = false;
            }
            handleButtons();
        }
      }
   }
}
