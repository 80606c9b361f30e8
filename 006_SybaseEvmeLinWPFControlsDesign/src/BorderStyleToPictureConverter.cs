/*
 * Maps a border-style value to the name of the picture that shows it, for use in WPF bindings.
 * Matching ignores case, surrounding spaces and a trailing '!', and the conversion works in one
 * direction only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class BorderStyleToPictureConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Fallback returned for null input and for any value the switch does not list.
            string res = "blank!";
            if (value != null)
            {
                string str = value.ToString().ToLowerInvariant().Trim();
                // Example: " StyleBox! " becomes "stylebox", which the switch maps to
                // "borderbox!".
                str = str.TrimEnd('!');

                switch (str)
                {
                    case "styleshadowbox":
                        res = "bordershadowbox!";
                        break;
                    case "stylebox":
                        res = "borderbox!";
                        break;
                    case "stylelowered":
                        res = "border3dlowered!";
                        break;
                    case "styleraised":
                        res = "border3draised!";
                        break;
                    case "stylenone":
                        res = "bordernone!";
                        break;
                    case "styleresize":
                        res = "borderresize!";
                        break;
                    case "styleunderline":
                        res = "borderunderline!";
                        break;
                    default:
                        break;
                }
            }

            return res;     
        }

        /// <summary>
        /// Returns null for every input, so a binding cannot push a picture name back as a style.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                value.ToString();
            }
            return null;
        }
    }
}
