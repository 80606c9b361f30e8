/*
 * Validates a transparency percentage. Convert passes the value through, and ConvertBack parses
 * the text as a double and clamps it to 0 through 100. Input outside that range or not a number
 * shows the transparency error box once under the shared bShowingError flag, so overlapping calls
 * open at most one modal box. The clamped value is returned as a double.
 */
using System;
using System.Windows.Data;
using System.Windows;


namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class TransparencyConverter : IValueConverter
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
                double ret = 0;

                try
                {
                    // Fractions are accepted, so "12.5" is stored as 12.5, while "150" is cut to
                    // 100.
                    ret = double.Parse(value.ToString());
                }
                catch (Exception)
                {
                    // Unreadable text becomes -1 and ends up as 0.0.
                    ret = -1;
                }

                if (ret < 0)
                {
                    if (!EditorResources.Instance.bShowingError)
                    {
                        EditorResources.Instance.bShowingError = true;
                        System.Windows.MessageBox.Show(Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.TransparencyErrorMsg, Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.TransparencyErrorTitle);
                        EditorResources.Instance.bShowingError = false;
                    }
                    return 0.0;
                }
                else if (ret > 100)
                {
                    if (!EditorResources.Instance.bShowingError)
                    {
                        EditorResources.Instance.bShowingError = true;
                        System.Windows.MessageBox.Show(Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.TransparencyErrorMsg, Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.TransparencyErrorTitle);
                        EditorResources.Instance.bShowingError = false;
                    }
                    return (double)100;
                }

                return ret;
            }
            // Null passes through with no message.
            return null;
        }

        #endregion
    }
}
