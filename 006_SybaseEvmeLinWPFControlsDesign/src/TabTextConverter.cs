/*
 * Formats a TabPage as its Name followed by its Text in parentheses: Name "tab1" and Text "Home"
 * give "tab1 (Home)". Any other value gives an empty string, and ConvertBack returns its input
 * unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.PropertyEditing;


namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class TabTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
                    System.Globalization.CultureInfo culture)
        {
            if (value is TabPage)
            {   
                TabPage tp=(TabPage)value;
                return tp.Name + " (" + tp.Text + ")";
            }
            return "";
        }
        
        public object ConvertBack(object value, Type targetType, object parameter,
                    System.Globalization.CultureInfo culture)
        {
            return value;            
        }
    }
}
