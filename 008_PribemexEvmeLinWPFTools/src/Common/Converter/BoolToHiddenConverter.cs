/*
 * Maps true to Visibility.Hidden and false to Visible for one-way bindings, keeping layout space
 * when hidden; a null or non-bool value makes the cast throw, and converting back is not
 * supported.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pribemex.EvmeLin.WPFTools.Common.Converter
{
    public class BoolToHiddenConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ((bool)value) ? Visibility.Hidden : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new System.NotSupportedException();
        }
    }
}
