using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class CounterConverter : IValueConverter
    {
        public Int32 iCount;

     public Object Convert( Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture )
        {
            ListBoxItem item = value as ListBoxItem;
            ListBox myListBox = null;

            if (item != null)
            {
                myListBox = ItemsControl.ItemsControlFromItemContainer(item) as ListBox;

                if (myListBox != null)
                {
                   return (myListBox.ItemContainerGenerator.IndexFromContainer(item) + 1).ToString();
                }
            }
            return 0;
        }
        
     public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
     {
         return value;
     }

    }
        
}
