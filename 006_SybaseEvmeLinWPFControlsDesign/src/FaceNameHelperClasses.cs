/*
 * Feeds the inline font-name editor: a list of the system's installed font families, an editor
 * that takes its inline template from EditorResources, and a converter that passes values through
 * as text.
 */
using System.Collections.ObjectModel;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Extensibility;
using Microsoft.Windows.Design.Model;


namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class FaceNameList : ObservableCollection<DropDownListBoxItem>
    {
        public FaceNameList()
        {
            // Each list instance is built from Fonts.SystemFontFamilies, so each entry is a
            // family's ToString text wrapped in a DropDownListBoxItem.
            foreach (FontFamily ff in Fonts.SystemFontFamilies)
            {
                Add(new DropDownListBoxItem(ff.ToString()));
            }
        }
    }

    public class FaceNamePropertyValueEditor : PropertyValueEditor
    {
        public FaceNamePropertyValueEditor()
        {
            this.InlineEditorTemplate =
                    (DataTemplate)EditorResources.Instance["FaceNameInlineEditorTemplate"] as DataTemplate;
        }
    }

    public class FaceNameConverter : IValueConverter
    {
        #region IValueConverter Members

        /// <summary>
        /// Both directions only turn a non-null value into its ToString text and leave null as
        /// null, so the property value and the list entry compare as plain strings.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                object name = value.ToString();
                return name;
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                return value.ToString();
            }
            return null;
        }

        #endregion
    }
}
