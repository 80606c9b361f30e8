/*
 * Validates an animation time typed in a property editor. Convert shows the stored value
 * unchanged, and ConvertBack parses the text as a short and clamps it to 1 through 5000. Input
 * outside that range shows the animation time error box. The shared
 * EditorResources.Instance.bShowingError flag is set around each modal box, so a call that arrives
 * while a box is open returns the clamped value without opening a second box.
 */
using System;
using System.Windows.Data;
using System.Windows.Interop;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class AnimationTimeConverter : IValueConverter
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
                short ret = 0;

                try
                {
                    // Parsing uses the current culture, and text with letters or an empty string
                    // lands in the general catch.
                    ret = short.Parse(value.ToString());
                }
                catch (OverflowException)
                {
                    // Overflow keeps its sign: "-70000" becomes -1 and is raised to 1, while
                    // "70000" becomes 32767 and is cut to 5000.
                    ret = value.ToString().Trim().StartsWith("-") ? (short)-1 : short.MaxValue;
                }
                catch (Exception)
                {
                    ret = -1;
                }

                // Zero counts as out of range here, so "0" returns 1.
                if (ret <= 0)
                {
                    if (!EditorResources.Instance.bShowingError)
                    {
                        EditorResources.Instance.bShowingError = true;
                        System.Windows.MessageBox.Show(Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.AnimationTimeErrorMsg, Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.AnimationTimeErrorTitle);
                        EditorResources.Instance.bShowingError = false;
                    }
                    return (short)1;
                }
                else if (ret > 5000)
                {
                    if (!EditorResources.Instance.bShowingError)
                    {
                        EditorResources.Instance.bShowingError = true;
                        System.Windows.MessageBox.Show(Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.AnimationTimeErrorMsg, Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.AnimationTimeErrorTitle);
                        EditorResources.Instance.bShowingError = false;
                    }
                    return (short)5000;
                }

                return ret;
            }
            // Null passes through as null with no message.
            return null;
        }

        #endregion
    }
}
