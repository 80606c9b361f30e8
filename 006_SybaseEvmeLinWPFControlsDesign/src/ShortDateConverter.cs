/*
 * Shows a date in the binding culture's short date pattern and parses edited text back to a
 * DateTime. It falls back to today's date whenever the value is null or cannot be read. Only
 * ConvertBack reports a bad entry, through the shared date-format error box guarded by
 * bShowingError.
 */
using System;
using System.Windows.Data;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class ShortDateConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DateTime dtInfo = DateTime.Today;

            if (value != null)
            {
                try
                {
                    // This parse takes no culture argument, so it follows the current culture, and
                    // an unreadable value silently shows today's date.
                    dtInfo = DateTime.Parse(value.ToString());
                }
                catch (Exception) { }
            }

            // The "d" pattern drops the time of day.
            return dtInfo.ToString("d", culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            DateTime dtInfo = DateTime.Today;
            if (value != null)
            {
                //parse back to date
                try
                {
                    // Parsing with the binding culture pairs with the "d" format used by Convert,
                    // so the shown text reads back as the same date.
                    dtInfo = DateTime.Parse(value.ToString(), culture);
                }
                catch (Exception)
                {
                    if (!EditorResources.Instance.bShowingError)
                    {
                        EditorResources.Instance.bShowingError = true;
                        System.Windows.MessageBox.Show(Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.DateFormatErrorMsg, Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.DateFormatErrorTitle);
                        EditorResources.Instance.bShowingError = false;
                    }
                    // The fallback is midnight today, the same as for a null value.
                    dtInfo = DateTime.Today;
                }
            }
            return dtInfo;
        }

        #endregion
    }
}
