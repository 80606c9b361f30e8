/*
 * Supplies inline editing for a short border-style property: a fixed two-entry list of choices, an
 * editor whose inline template comes from the shared EditorResources dictionary, and a converter
 * between the property value and the list text. Each list entry ends in an exclamation mark, which
 * Convert appends and ConvertBack expects, so a converted value matches its list entry.
 */
using System.Collections.ObjectModel;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using Microsoft.Windows.Design.Extensibility;
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class BorderStyleShortList : ObservableCollection<string>
    {
        public BorderStyleShortList()
        {
            Add("StyleLowered!");
            Add("StyleRaised!");
        }
    }

    public class BorderStyleShortPropertyValueEditor : PropertyValueEditor
    {
        public BorderStyleShortPropertyValueEditor()
        {
            this.InlineEditorTemplate =
                    (DataTemplate)EditorResources.Instance["BorderStyleShortInlineEditorTemplate"] as DataTemplate;
        }
    }

    public class BorderStyleShortListConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // A value whose text is StyleRaised becomes StyleRaised!, which is the matching
                // list entry; null stays null.
                object form = value.ToString() + "!";
                return form;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                String strBorderStyle = value.ToString();

                // The comparison is exact and case-sensitive; any other text, and null, falls
                // through to a boxed int 0 rather than a PBBorderStyle member.
                if (strBorderStyle.Equals("StyleLowered!"))
                {
                    return PBBorderStyle.StyleLowered;
                }
                else if (strBorderStyle.Equals("StyleRaised!"))
                {
                    return PBBorderStyle.StyleRaised;
                }
            }
            return 0;
        }
        #endregion
    }
}
