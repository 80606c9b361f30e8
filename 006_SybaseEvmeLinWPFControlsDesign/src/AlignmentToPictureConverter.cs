using System;
using System.Globalization;
using System.Windows.Data;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Converts an alignment value to the name of its stock picture
    /// </summary>
    public class AlignmentToPictureConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string picture = "blank!";
            if (value != null)
            {
                string sValue = value.ToString().ToLowerInvariant().Trim();
                sValue = sValue.TrimEnd('!');
                if (sValue == "left")
                    picture = "alignleft!";
                else if (sValue == "center")
                    picture = "aligncenter!";
                else if (sValue == "right")
                    picture = "alignright!";
                else if (sValue == "justify")
                    picture = "alignjustify!";
            }
            return picture;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
