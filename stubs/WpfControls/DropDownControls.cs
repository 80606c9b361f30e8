// Stand-in for the product's WPF control library (Sybase.EvmeLin.WPF.Controls): the list controls and their items.
// Plain WPF classes with the members the design-time code calls; they hold none of the product's logic.
using System.Windows.Controls;

namespace Sybase.EvmeLin.WPF.Controls
{
    public partial class DropDownListBox : ComboBox
    {
        public bool Sorted { get; set; }

        /// <summary>1-based index of the first item after <paramref name="start"/> whose text begins with
        /// <paramref name="text"/>; -1 if none.</summary>
        public int FindItem(string text, int start)
        {
            return ItemSearch.Find(Items, text, start);
        }
    }

    public partial class DropDownListBoxItem : ComboBoxItem
    {
        public DropDownListBoxItem()
        {
        }

        public DropDownListBoxItem(string item)
        {
            Item = item;
        }

        public string Item
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }

    public partial class DropDownPictureListBox : ComboBox
    {
        public DropDownPictureListBox()
        {
            PictureName = "";
        }

        public bool Sorted { get; set; }

        /// <summary>The pictures of the list, comma separated; an item names its picture by 1-based index.</summary>
        public string PictureName { get; set; }

        public static readonly System.Windows.DependencyProperty PBTagProperty =
            System.Windows.DependencyProperty.Register("PBTag", typeof(object), typeof(DropDownPictureListBox));

        public object PBTag
        {
            get { return GetValue(PBTagProperty); }
            set { SetValue(PBTagProperty, value); }
        }

        public bool Visible
        {
            get { return Visibility == System.Windows.Visibility.Visible; }
            set { Visibility = value ? System.Windows.Visibility.Visible : System.Windows.Visibility.Hidden; }
        }

        /// <summary>Adds a picture; returns its 1-based index.</summary>
        public int AddPicture(string name)
        {
            PictureName = string.IsNullOrEmpty(PictureName) ? name : PictureName.TrimEnd(',') + "," + name;
            return PictureName.Split(',').Length;
        }

        /// <summary>Adds an item showing the picture of the given index; returns the item's 1-based index.</summary>
        public int AddItem(string item, int pictureIndex)
        {
            Items.Add(new DropDownPictureListBoxItem(item, pictureIndex));
            return Items.Count;
        }

        public int FindItem(string text)
        {
            return FindItem(text, 0);
        }

        public int FindItem(string text, int start)
        {
            return ItemSearch.Find(Items, text, start);
        }

        /// <summary>Selects the item of the given 1-based index.</summary>
        public int SelectItem(int index)
        {
            SelectedIndex = index - 1;
            return SelectedIndex + 1;
        }
    }

    internal static partial class ItemSearch
    {
        internal static int Find(ItemCollection items, string text, int start)
        {
            for (int i = System.Math.Max(start, 0); i < items.Count; i++)
            {
                object item = items[i];
                string s = item is ContentControl ? (((ContentControl)item).Content ?? "").ToString() : (item ?? "").ToString();
                if (s.StartsWith(text, System.StringComparison.OrdinalIgnoreCase))
                    return i + 1;
            }
            return -1;
        }
    }

    public partial class DropDownPictureListBoxItem : ComboBoxItem
    {
        public DropDownPictureListBoxItem()
        {
        }

        public DropDownPictureListBoxItem(string item, int pictureIndex)
        {
            Item = item;
            PictureIndex = pictureIndex;
        }

        public string Item
        {
            get { return Content as string; }
            set { Content = value; }
        }

        public int PictureIndex { get; set; }
    }

    public partial class ListBox : System.Windows.Controls.ListBox
    {
        public bool Sorted { get; set; }
    }

    public partial class ListBoxItem : System.Windows.Controls.ListBoxItem
    {
        public ListBoxItem()
        {
        }

        public ListBoxItem(string item)
        {
            Item = item;
        }

        public string Item
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }

    public partial class PictureListBox : System.Windows.Controls.ListBox
    {
        public bool Sorted { get; set; }
    }

    public partial class PictureListBoxItem : System.Windows.Controls.ListBoxItem
    {
        public PictureListBoxItem()
        {
        }

        public PictureListBoxItem(string item, int pictureIndex)
        {
            Item = item;
            PictureIndex = pictureIndex;
        }

        public string Item
        {
            get { return Content as string; }
            set { Content = value; }
        }

        public int PictureIndex { get; set; }
    }

    public partial class ListView : System.Windows.Controls.ListView
    {
        public PBGRSortType SortType { get; set; }
    }

    public partial class ListViewItem : System.Windows.Controls.ListViewItem
    {
        public ListViewItem()
        {
        }

        public ListViewItem(string item, int pictureIndex)
        {
            Item = item;
            PictureIndex = pictureIndex;
        }

        public string Item
        {
            get { return Content as string; }
            set { Content = value; }
        }

        /// <summary>The item's text, as Item.</summary>
        public string Label
        {
            get { return Item; }
            set { Item = value; }
        }

        public int PictureIndex { get; set; }
    }

    public partial class TreeView : System.Windows.Controls.TreeView
    {
    }

    public partial class TreeViewItem : System.Windows.Controls.TreeViewItem
    {
    }

    public partial class ToolbarComboBoxItem : ComboBoxItem
    {
    }
}
