/*
 * Property value editor whose dialog lets the user pick a single icon file and stores its path.
 * Its inline template is fetched by key from EditorResources.Instance.
 */
using System.Windows;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Win32;
using Sybase.EvmeLin.WPF.Controls.Design.Properties;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Summary for more information about the IconFileBrowser Dialog Editor
    /// </summary>
    public class IconFileBrowserPropertyValueEditor : DialogPropertyValueEditor
    {
        #region Constructors

        public IconFileBrowserPropertyValueEditor()
        {
            // Data template below enables the Editor button (...)
            this.InlineEditorTemplate = EditorResources.Instance["DragIconInlineEditorTemplate"] as DataTemplate;
        }
       
        #endregion Constructors

        #region DialogPropertyEditor Overrides

        public override void ShowDialog(PropertyValue propertyValue, IInputElement commandSource)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Title = Resources.IconTitle;

            dlg.Multiselect = false;
            dlg.Filter = Resources.IconFilter;
            // FilterIndex is one-based, so 1 selects the first filter in IconFilter.
            dlg.FilterIndex = 1;
            // The process's current directory is put back after the dialog closes.
            dlg.RestoreDirectory = true;

            // ShowDialog returns a nullable bool. Only true, a confirmed choice, writes the chosen
            // file's full path to StringValue; a cancel leaves the property as it was.
            bool? result = dlg.ShowDialog();

            if (result == true && result.HasValue)
            {
                propertyValue.StringValue = dlg.FileName;
            }
        }

        #endregion DialogPropertyEditor Overrides
    }
}
