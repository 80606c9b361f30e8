/*
 * Drives the inline text-size editor: a fixed list of sixteen point sizes from 8 to 72, an editor
 * template from EditorResources, and a converter between the stored size and the shown size. The
 * stored value is the negative of the shown size, so Convert turns a negative value positive and
 * ConvertBack negates what the user typed. Input that ConvertBack rejects brings up a single
 * message box, guarded by a flag shared on EditorResources.Instance.
 */
using System.Collections.ObjectModel;
using Sybase.EvmeLin.WPF.Controls.Design.Properties;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class FontSizeList : ObservableCollection<DropDownListBoxItem>
    {
        public FontSizeList()
        {
            Add(new DropDownListBoxItem("8"));
            Add(new DropDownListBoxItem("9"));
            Add(new DropDownListBoxItem("10"));
            Add(new DropDownListBoxItem("11"));
            Add(new DropDownListBoxItem("12"));
            Add(new DropDownListBoxItem("14"));
            Add(new DropDownListBoxItem("16"));
            Add(new DropDownListBoxItem("18"));
            Add(new DropDownListBoxItem("20"));
            Add(new DropDownListBoxItem("22"));
            Add(new DropDownListBoxItem("24"));
            Add(new DropDownListBoxItem("26"));
            Add(new DropDownListBoxItem("28"));
            Add(new DropDownListBoxItem("36"));
            Add(new DropDownListBoxItem("48"));
            Add(new DropDownListBoxItem("72"));
        }
    }

    public class TextSizeConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                Int16 numSize = 0;
                try
                {
                    // Parses the value's text as Int16; text that is not a number, or lies outside
                    // -32768 to 32767, throws, and the catch returns null.
                    numSize = (Int16)Int16.Parse(value.ToString());
                    if (numSize == 0)
                        return null;
                    else if (numSize >= 0)
                        return numSize;
                    // A negative stored size comes back as its magnitude, e.g. -12 shows as 12;
                    // this product is an int, while positive values are returned as Int16.
                    return numSize * (-1);
                }
                catch (Exception e)
                {
                    return null;
                }
            }
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                // Blank text clears the value, and any minus sign is rejected before parsing, so
                // only positive sizes get through.
                if (value.ToString().Trim() == "")
                    return null;
                if (value.ToString().IndexOf('-') >= 0)
                {
                    // The flag on the shared EditorResources instance stops a second message box
                    // from opening while one is already open; the rejected input returns null.
                    if (!EditorResources.Instance.bShowingError)
                    {
                        EditorResources.Instance.bShowingError = true;
                        MessageBox.Show(Resources.TextSizeErrorMsg, Resources.TextSizeTitle);
                        EditorResources.Instance.bShowingError = false;
                    }
                    return null;
                }

                try
                {
                    Int16 numSize = (Int16)Int16.Parse(value.ToString());
                    if (numSize == 0)
                    {
                        if (!EditorResources.Instance.bShowingError)
                        {
                            EditorResources.Instance.bShowingError = true;
                            MessageBox.Show(Resources.TextSizeErrorMsg, Resources.TextSizeTitle);
                            EditorResources.Instance.bShowingError = false;
                        }
                        return null;
                    }
                    // Typed 12 is stored as -12, which is the form Convert turns back into 12.
                    return numSize * (-1);
                }
                catch (Exception e)
                {
                    // A parse failure, e.g. "abc" or "40000", reports the same error and falls
                    // through to return null.
                    if (!EditorResources.Instance.bShowingError)
                    {
                        EditorResources.Instance.bShowingError = true;
                        MessageBox.Show(Resources.TextSizeErrorMsg, Resources.TextSizeTitle);
                        EditorResources.Instance.bShowingError = false;
                    }
                }
            }
            return null;
        }

        #endregion
    }

    public class TextSizePropertyValueEditor : PropertyValueEditor
    {
        public TextSizePropertyValueEditor()
        {
            this.InlineEditorTemplate =
                    (DataTemplate)EditorResources.Instance["TextSizeInlineEditorTemplate"] as DataTemplate;
        }
    }
}
