/*
 * A one-way WPF binding converter that hides an element when the bound bool is true and shows it
 * when false.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Pribemex.EvmeLin.WPFTools.Common.Converter
{
    public class BoolToCollapsedConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value is unboxed, so a null or non-bool value throws instead of converting.
            return (bool)value ? Visibility.Collapsed : Visibility.Visible;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
