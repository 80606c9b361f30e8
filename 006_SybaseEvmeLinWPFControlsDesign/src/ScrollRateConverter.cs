/*
 * Validates a scroll rate that must fit an unsigned 16-bit value. Convert passes the value
 * through, and ConvertBack parses the text as an int and clamps it to 0 through 65535.
 * Out-of-range or unreadable input shows the scroll-rate error box once under the shared
 * bShowingError flag and returns the clamped limit. Every non-null result is a UInt16.
 */
using System;
using System.Windows.Data;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class ScrollRateConverter : IValueConverter
    {

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                int ret = 0;

                try
                {
                    ret = int.Parse(value.ToString());
                }
                catch (Exception)
                {
                    // Non-numeric text and values beyond the int range both become -1, so they are
                    // stored as 0.
                    ret = -1;
                }

                if (ret < 0)
                {
                    if (!EditorResources.Instance.bShowingError)
                    {
                        EditorResources.Instance.bShowingError = true;
                        System.Windows.MessageBox.Show(Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.ScrollRateErrorMsg, Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.ScrollRateErrorTitle);
                        EditorResources.Instance.bShowingError = false;
                    }
                    return (UInt16)0;
                }
                else if (ret > UInt16.MaxValue)
                {
                    if (!EditorResources.Instance.bShowingError)
                    {
                        EditorResources.Instance.bShowingError = true;
                        System.Windows.MessageBox.Show(Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.ScrollRateErrorMsg, Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.ScrollRateErrorTitle);
                        EditorResources.Instance.bShowingError = false;
                    }
                    return (UInt16)UInt16.MaxValue;
                }

                // The text is parsed again as UInt16 after passing the 0 to 65535 check, so "250"
                // comes back as 250.
                return UInt16.Parse(value.ToString());
            }
            return null;
        }

        #endregion
    }
}
