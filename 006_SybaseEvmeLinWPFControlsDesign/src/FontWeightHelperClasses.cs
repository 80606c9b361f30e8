/*
 * Backs the inline font-weight editor with the nine named WPF weights, from Thin to Heavy in
 * ascending order, and with a converter that maps a numeric weight to a bold flag and back.
 */
using System.Collections.ObjectModel;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class FontWeightList : ObservableCollection<string>
    {
        public FontWeightList()
        {
            Add(FontWeights.Thin.ToString());
            Add(FontWeights.ExtraLight.ToString());
            Add(FontWeights.Light.ToString());
            Add(FontWeights.Normal.ToString());
            Add(FontWeights.Medium.ToString());
            Add(FontWeights.SemiBold.ToString());
            Add(FontWeights.Bold.ToString());
            Add(FontWeights.ExtraBold.ToString());
            Add(FontWeights.Heavy.ToString());
        }
    }

    public class FontWeightPropertyValueEditor : PropertyValueEditor
    {
        public FontWeightPropertyValueEditor()
        {
            this.InlineEditorTemplate =
                    (DataTemplate)EditorResources.Instance["FontWeightInlineEditorTemplate"] as DataTemplate;
        }
    }

    public class FontWeightConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // The unboxing cast needs a boxed Int16, and any other boxed type throws
                // InvalidCastException. Weights of 700 and above count as bold, e.g. 600 gives
                // false.
                Int16 numWeight = (Int16)value;
                if (numWeight >= 700)
                    return true;
                else
                    return false;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                Boolean bWeight = (Boolean)value;
                // True writes back 700; false and null both write 400, so a weight such as 600
                // that shows as not bold becomes 400 if written back.
                if (bWeight)
                    return (Int16)700;
            }
            return (Int16)400;
        }

        #endregion
    }
}
