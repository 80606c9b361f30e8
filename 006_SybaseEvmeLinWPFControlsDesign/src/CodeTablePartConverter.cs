using System;
using System.Globalization;
using System.Windows.Data;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Shows one part of a code table entry "display~tvalue": parameter "0" gives the display value,
    /// "1" the data value
    /// </summary>
    public class CodeTablePartConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string sItem = value == null ? "" : value.ToString();
            int intPos = sItem.IndexOf("~t");
            if ("1".Equals(parameter))
                return intPos >= 0 ? sItem.Substring(intPos + 2) : "";
            return intPos >= 0 ? sItem.Substring(0, intPos) : sItem;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
