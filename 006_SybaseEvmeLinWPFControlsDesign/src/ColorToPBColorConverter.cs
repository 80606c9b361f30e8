using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using Sybase.EvmeLin.UIServices.Common;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Gives the colour value (int) of a colour name or of a WPF colour, for the colour buttons of ColorListControl
    /// </summary>
    public class ColorToPBColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Color)
                return PBWPFColor.GetRGBValue((Color)value);
            if (value != null)
            {
                ColorInfo info = ColorHelper.getColorInfoByName(value.ToString());
                if (info != null)
                    return info.pbColorInt;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Binding.DoNothing;
        }
    }
}
