/*
 * Converter that trims surrounding whitespace from string values and turns anything else, null
 * included, into an empty string; ConvertBack passes values through untouched.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class PictureListConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
           CultureInfo culture)
        {
            if (value is string)
            {
                // For example "  Arrow!  " is returned as "Arrow!".
                string val = value.ToString().Trim();
                return val;
            }
            return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                CultureInfo culture)
        {
            return value;
        }

    }
        
}
