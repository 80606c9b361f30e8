/*
 * Property editor offering both an inline template and an extended template, each looked up by key
 * in EditorResources and left null if the resource found is not a DataTemplate.
 */
using Microsoft.Windows.Design.PropertyEditing;


namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class EditMaskMaskValueEditor : ExtendedPropertyValueEditor
    {
        public EditMaskMaskValueEditor()
        {
            ExtendedEditorTemplate = EditorResources.Instance["EditMaskMaskExtendedEditorTemplate"] as System.Windows.DataTemplate;
            InlineEditorTemplate = EditorResources.Instance["EditMaskMaskInlineEditorTemplate"] as System.Windows.DataTemplate;
        }
    }
}
