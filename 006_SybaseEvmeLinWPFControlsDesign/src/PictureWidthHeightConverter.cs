/*
 * Supports a picture width or height property whose stored zero is shown as "(Default)".
 * PictureWidthHeightList supplies three fixed choices, and PictureWidthHeightValueEditor takes its
 * inline template from EditorResources. PictureWidthHeightConverter translates between the stored
 * short and the displayed text.
 */
using System;
using System.Windows.Data;
using Microsoft.Windows.Design.PropertyEditing;
using System.Collections.ObjectModel;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class PictureWidthHeightList : ObservableCollection<DropDownListBoxItem>
    {
        public PictureWidthHeightList()
        {
            base.Add(new DropDownListBoxItem("(Default)"));
            base.Add(new DropDownListBoxItem("16"));
            base.Add(new DropDownListBoxItem("32"));
            
        }
    }//end of class

    public class PictureWidthHeightValueEditor : PropertyValueEditor
    {
        public PictureWidthHeightValueEditor()
        {
            base.InlineEditorTemplate =
               EditorResources.Instance["PictureWidthHeightInlineEditorTemplate"] as System.Windows.DataTemplate;
        }
    }

    public class PictureWidthHeightConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                string retVal = value.ToString();

                // Only the exact text "0" is replaced; any other value, such as 16, is shown as
                // its string.
                if (retVal.Equals("0"))
                {
                    return "(Default)";
                }
                else
                {
                    return retVal;
                }
            }
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            short retVal = 0;
            if (value != null)
            {
                string val = value.ToString();

                if (val.Equals("(Default)"))
                {
                    // The default label is stored as zero, the inverse of Convert.
                    return (short)0;
                }

                try
                {
                    retVal = short.Parse(val);
                }
                catch (Exception) { }
                return retVal;
            }
            // Null passes through unchanged.
            return value;
        }
        #endregion
    }
}
