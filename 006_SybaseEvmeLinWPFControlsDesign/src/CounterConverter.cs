/*
 * Binding converter that turns a ListBoxItem into its one-based position in the owning ListBox,
 * returned as text.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class CounterConverter : IValueConverter
    {
        public Int32 iCount;

     /// <summary>
     /// For the container at index 2 the result is "3"; a value that is not a ListBoxItem, or one
     /// whose owner is not a ListBox, gives the integer 0 instead of a string.
     /// </summary>
     public Object Convert( Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture )
        {
            System.Windows.Controls.ListBoxItem item = value as System.Windows.Controls.ListBoxItem;
            System.Windows.Controls.ListBox myListBox = null;

            if (item != null)
            {
                myListBox = ItemsControl.ItemsControlFromItemContainer(item) as System.Windows.Controls.ListBox;

                if (myListBox != null)
                {
                   // A container the generator does not know yields index -1, so the text becomes
                   // "0".
                   return (myListBox.ItemContainerGenerator.IndexFromContainer(item) + 1).ToString();
                }
            }
            return 0;
        }
        
     /// <summary>
     /// Hands the incoming value back unchanged.
     /// </summary>
     public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
     {
         return value;
     }

    }
        
}
