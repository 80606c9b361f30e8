/*
 * Design-time editor that sets a string property to the path of one file picked in an open-file
 * dialog, with the dialog's title and filter taken from the resources; cancelling leaves the
 * property as it was.
 */
using System.Windows;
using Microsoft.Win32;
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class AviFileBrowserPropertyValueEditor : DialogPropertyValueEditor
    {
        public AviFileBrowserPropertyValueEditor()
        {
            InlineEditorTemplate = EditorResources.Instance["FileBrowserInlineEditorTemplate"] as DataTemplate;
        }
        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            OpenFileDialog fd = new OpenFileDialog();

            fd.Title = Properties.Resources.AVITitle;
            fd.Multiselect = false;
            fd.Filter = Properties.Resources.AVIFilter;
            fd.FilterIndex = 1;
            fd.RestoreDirectory = true;

            bool? res = fd.ShowDialog();
            // ShowDialog gives null or false on cancel, so only an explicit true writes the file
            // name.
            if (res.HasValue && res == true)    // OK button was clicked
            {
                propertyValue.StringValue = fd.FileName;
            }
        }
    }
}
