/*
 * Helpers for property-editor list boxes whose rows hold editable controls; one instance wraps one
 * list box. SetNext and Update move the list's current position and then focus a named element
 * inside a row's data template, found through findTemplateElement and FindVisualChild.
 * SetCurrentItem moves the position from a control's Tag. collectionToArrayList and
 * arrayListToCollection copy a PropertyValue collection out to an ArrayList and back, and the copy
 * back reapplies the owning control's sort. Sort and collectionToArrayList never touch the wrapped
 * list box, but every other public method needs the constructor that supplies one.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Windows.Design.PropertyEditing;
using System.Threading;
using System.Collections;
using System.ComponentModel;
using System.Windows.Threading;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Class for Helper methods around ListBox
    /// </summary>
    public class ListBoxHelper
    {
        /// <summary>
        /// Stays null after the parameterless constructor; methods that read it then throw.
        /// </summary>
        System.Windows.Controls.ListBox _listBox = null;
        public ListBoxHelper(System.Windows.Controls.ListBox listBox)
        {
            _listBox = listBox;
        }
        public ListBoxHelper()
        {
        }
        /// <summary>
        /// Focuses the control named elementName in the row at iCurrent, or in the next or previous
        /// row when bMoveDir is set. The work is queued at Background priority, so it runs after
        /// dispatcher work of higher priority such as layout. Nothing happens if the row at
        /// iCurrent has no container.
        /// </summary>
        public void SetNext(int iCurrent, string elementName, FocusNavigationDirection direction, bool bMoveDir)
        {
            _listBox.Dispatcher.BeginInvoke(
                DispatcherPriority.Background,
                new ThreadStart(delegate()
                {
                    System.Windows.Controls.ListBoxItem lbi = _listBox.ItemContainerGenerator.ContainerFromIndex(iCurrent) as System.Windows.Controls.ListBoxItem;
                    if (lbi != null)
                    {
                        // With bMoveDir false the row at iCurrent itself is the target, and
                        // direction is ignored.
                        if (bMoveDir)
                        {
                            lbi.MoveFocus(new TraversalRequest(direction));

                            if (direction == FocusNavigationDirection.Down)
                            {
                                // Down has no upper bound check here; past the last row
                                // ContainerFromIndex returns null, so nothing is focused.
                                iCurrent++;
                                _listBox.Items.MoveCurrentToPosition(iCurrent);
                                lbi = _listBox.ItemContainerGenerator.ContainerFromIndex(iCurrent) as System.Windows.Controls.ListBoxItem;
                            }
                            else if (direction == FocusNavigationDirection.Up)
                            {
                                // Example: Up from row 0 gives -1, so the position is not moved
                                // and the check below skips focusing.
                                iCurrent--;
                                if (iCurrent >= 0)
                                {
                                    _listBox.Items.MoveCurrentToPosition(iCurrent);
                                    lbi = _listBox.ItemContainerGenerator.ContainerFromIndex(iCurrent) as System.Windows.Controls.ListBoxItem;
                                }
                            }
                        }
                        if (lbi != null && iCurrent >= 0)
                        {
                            // A Button only takes focus; a TextBox, including the editable part of
                            // a PictureDDControl, also gets all its text selected so that typing
                            // replaces it.
                            UIElement colorText = findTemplateElement(lbi, elementName);
                            if (colorText != null)
                            {
                                if (colorText as Button != null)
                                {
                                    Button bt = colorText as Button;
                                    bt.Focus();
                                }
                                else if (colorText as PictureDDControl != null)
                                {
                                    PictureDDControl pddc = colorText as PictureDDControl;
                                    TextBox tb = pddc.Template.FindName("PART_EditableTextBox", pddc) as TextBox;
                                    tb.SelectAll();
                                    tb.Focus();
                                }
                                else if (colorText as TextBox != null)
                                {
                                    TextBox tb = colorText as TextBox;
                                    tb.SelectAll();
                                    tb.Focus();
                                }
                            }
                        }
                    }

                }));
        }

        /// <summary>
        /// Looks up a named template element in the row at iCurrent without changing focus or
        /// position. Returns null if that row has no generated container or the element is not
        /// found.
        /// </summary>
        public UIElement GetElement(int iCurrent, string elementName)
        {
            System.Windows.Controls.ListBoxItem lbi = _listBox.ItemContainerGenerator.ContainerFromIndex(iCurrent) as System.Windows.Controls.ListBoxItem;
            if (lbi != null)
            {
                return findTemplateElement(lbi, elementName); ;
            }

            return null;
        }
        public void Update(int iNew, string elementName)
        {
            // Layout is refreshed first so that Items.Count and the row containers reflect recent
            // changes before the index is clamped.
            _listBox.UpdateLayout();    // Make sure the collection is up to date

            // Clamps iNew into 0..Count-1: with five items, 7 becomes 4 and -2 becomes 0. With no
            // items the upper clamp gives -1, and the method does nothing.
            if (iNew < 0)
            {
                iNew = 0;
            }
            else if (iNew >= _listBox.Items.Count)
            {
                iNew = _listBox.Items.Count - 1;
            }
            // Need to special case indexes less than 0
            if (iNew >= 0)
            {
                _listBox.Items.MoveCurrentToPosition(iNew);
                SetNext(iNew, elementName, FocusNavigationDirection.Last, false);
            }
        }
        
        /// <summary>
        /// Sets the list's current position from the Tag of the sending control, read as a 1-based
        /// row number: a Tag of "3" selects position 2. Senders of other types are ignored. A
        /// TextBox with no Tag, a Tag that is not an integer, or a Tag of 0 leaves the position
        /// unchanged.
        /// </summary>
        public void SetCurrentItem(Object sender)
        {
            string content = "";
            if (sender is PictureDDControl)
            {
                PictureDDControl ddc = (PictureDDControl)sender;
                content = ddc.PBTag.ToString();
            }
            else if (sender is Button)
            {
                Button bt = (Button)sender;
                content = bt.Tag.ToString();
            }
            else if (sender is TextBox)
            {
                TextBox tb = (TextBox)sender;
                if (tb != null && tb.Tag != null)
                    content = tb.Tag.ToString();
            }
            else
                return;

            int ind = -1;
            try
            {
                // A parse failure is swallowed and leaves ind at -1, so the check below skips the
                // move.
                ind = int.Parse(content);
                ind--;
            }
            catch (Exception)
            {
            }
            if (ind >= 0)
            {
                _listBox.Items.MoveCurrentToPosition(ind);
            }
        }
        /// <summary>
        /// Replaces every entry of propertyValue.Collection with the objects in arr, in order. It
        /// then applies the sort setting of the control that owns the first new entry, and last
        /// binds the wrapped list box to propertyValue.
        /// </summary>
        public void arrayListToCollection(ArrayList arr, PropertyValue propertyValue)
        {
            if (propertyValue.Collection.Count > 0)
            {
                do
                {
                    try
                    {
                        // Removes entries from the front until the collection is empty; if a
                        // removal throws ArgumentOutOfRangeException, clearing stops and the
                        // remaining entries stay.
                        propertyValue.Collection.RemoveAt(0);
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        break;
                    }
                } while (propertyValue.Collection.Count > 0);
            }
            foreach (object value in arr)
            {
                try
                {
                    // If an add throws ArgumentOutOfRangeException, the rest of arr is not added.
                    propertyValue.Collection.Add(value);
                }
                catch (ArgumentOutOfRangeException)
                {
                    break;
                }
            }

            if (propertyValue.Collection.Count > 0)
            {
                // Apply the sort to the new object
                DropDownListBox ddlb = null;
                DropDownListBoxItem ddlbi = null;
                DropDownPictureListBox ddpb = null;
                DropDownPictureListBoxItem ddpbi = null;
                ListBox lb = null;
                ListBoxItem lbi = null;
                ListView lv = null;
                ListViewItem lvi = null;
                PictureListBox plb = null;
                PictureListBoxItem plbi = null;

                // Only the first entry's value is used to find the owning control. The type checks
                // run in this order, and the first match decides which sort is applied.
                PropertyValue pv = propertyValue.Collection[0];

                if (pv.Value is PictureListBoxItem)
                {
                    if (plb == null)
                    {
                        plbi = pv.Value as PictureListBoxItem;
                        plb = plbi.Parent as PictureListBox;
                        if (plb != null)
                            Sort(plb.Items, plb.Sorted);
                    }
                }
                else if (pv.Value  is DropDownPictureListBoxItem)
                {
                    if (ddpb == null)
                    {
                        ddpbi = pv.Value as DropDownPictureListBoxItem;
                        ddpb = ddpbi.Parent as DropDownPictureListBox;
                        if (ddpb != null)
                            Sort(ddpb.Items, ddpb.Sorted);
                    }
                }
                else if (pv.Value is ListBoxItem)
                {
                    if (lb == null)
                    {
                        lbi = pv.Value as ListBoxItem;
                        lb = lbi.Parent as ListBox;
                        if (lb != null)
                            Sort(lb.Items, lb.Sorted);
                    }
                }
                else if (pv.Value is DropDownListBoxItem)
                {
                    if (ddlb == null)
                    {
                        ddlbi = pv.Value as DropDownListBoxItem;
                        ddlb = ddlbi.Parent as DropDownListBox;
                        if (ddlb != null)
                            Sort(ddlb.Items, ddlb.Sorted);
                    }
                }
                else if (pv.Value is ListViewItem )
                {
                    if (lv == null)
                    {
                        bool bSort = false;
                        ListSortDirection sd = ListSortDirection.Ascending;
                        lvi = pv.Value as ListViewItem;
                        lv = lvi.Parent as ListView;
                        if (lv != null)
                        {
                            // A ListView follows its SortType: Ascending or Descending replaces
                            // its sort descriptions with one on the property "Item", and any other
                            // value leaves the existing ones in place.
                            if (lv.SortType == PBGRSortType.Ascending)
                            {
                                sd = ListSortDirection.Ascending;
                                bSort = true;
                            }
                            else if (lv.SortType == PBGRSortType.Descending)
                            {
                                sd = ListSortDirection.Descending;
                                bSort = true;
                            }
                            if (bSort)
                            {
                                lv.Items.SortDescriptions.Clear();
                                lv.Items.SortDescriptions.Add(new SortDescription("Item", sd));
                            }
                        }
                    }
                }
            }
            // Assigned even when the collection ends up empty, so the list box always shows the
            // edited property.
            _listBox.DataContext = propertyValue;
        }
        
        /// <summary>
        /// Clears the sort descriptions of ic and, when sorted is true, adds one ascending sort on
        /// the property "Item". When sorted is false, the view shows items in collection order.
        /// </summary>
        public void Sort(System.Windows.Controls.ItemCollection ic, bool sorted)
        {
            ic.SortDescriptions.Clear();
            if (sorted)
            {
                SortDescription sortdesc = new SortDescription();
                sortdesc.Direction = System.ComponentModel.ListSortDirection.Ascending;
                sortdesc.PropertyName = "Item";
                ic.SortDescriptions.Add(sortdesc);
            }
            else
            {
                ic.SortDescriptions.Clear();
            }
        }

        /// <summary>
        /// Copies the Value of each entry of propertyValue.Collection, in order, into a new
        /// ArrayList; an empty collection gives an empty list.
        /// </summary>
        public ArrayList collectionToArrayList(PropertyValue propertyValue)
        {
            ArrayList arr = new ArrayList();
            foreach (PropertyValue pv in propertyValue.Collection)
            {
                arr.Add(pv.Value);
            }
            return arr;
        }

        // Helper method to get the specified named element in the given ListBoxItem
        private UIElement findTemplateElement(System.Windows.Controls.ListBoxItem item, string element)
        {
            // Finds the first ContentPresenter under the row, depth first, and asks the list box's
            // ItemTemplate for the named element inside it. Returns null if the row, the presenter
            // or the template is missing, or if the name is not found.
            UIElement el = null;
            if (item != null)
            {
                ContentPresenter c = FindVisualChild<ContentPresenter>(item);
                DataTemplate template = _listBox.ItemTemplate;
                if (c != null && template != null)
                {
                    el = template.FindName(element, c) as UIElement;
                }
            }
            return el;
        }

        /// <summary>
        /// Depth-first, pre-order search below obj: each child is tested before its own children
        /// are searched, so the first match in that order is returned, or null if there is none.
        /// obj itself is never tested.
        /// </summary>
        private childItem FindVisualChild<childItem>(DependencyObject obj)
                                                     where childItem : DependencyObject
        {
            // Search immediate children
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);
                if (child != null && child is childItem)
                    return (childItem)child;
                else
                {
                    childItem childOfChild = FindVisualChild<childItem>(child);
                    if (childOfChild != null)
                        return childOfChild;
                }
            }

            return null;
        }
    }
}
