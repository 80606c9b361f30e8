/*
 * Property editor that pairs an inline template with a file-open dialog; picking a file writes its
 * full path into the property as a string value.
 */
using Microsoft.Windows.Design.PropertyEditing;
using System.Windows;
using Microsoft.Win32;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class ResourceComboFileBrowserEditor : DialogPropertyValueEditor
    {
        public ResourceComboFileBrowserEditor()
        {
            InlineEditorTemplate = EditorResources.Instance["ResourceBrowserandComboBoxInlineEditorTemplate"] as System.Windows.DataTemplate;
      }

       public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.ImageTitle;
            dlg.Multiselect = false;
            dlg.Filter = Sybase.EvmeLin.WPF.Controls.Design.Properties.Resources.ImageFilter;
            // FilterIndex is one-based, so 1 selects the first filter described by ImageFilter;
            // RestoreDirectory puts the current directory back after the dialog closes.
            dlg.FilterIndex = 1;
            dlg.RestoreDirectory = true;
            // ShowDialog returns a nullable bool and only true means a file was chosen, so
            // cancelling or closing the dialog leaves the property value unchanged.
            bool? result = dlg.ShowDialog();
            if (result == true)
            {
                // Open document
                propertyValue.StringValue = dlg.FileName;
            }
        }
    }
}
