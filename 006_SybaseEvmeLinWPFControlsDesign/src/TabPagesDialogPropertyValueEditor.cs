/*
 * Property editor with both an inline template and a dialog template, each fetched by key from
 * EditorResources when the editor is constructed.
 */
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class TabPagesDialogPropertyValueEditor : DialogPropertyValueEditor
    {
        public string sPages="";
        public TabPagesDialogPropertyValueEditor()
        {
            InlineEditorTemplate = EditorResources.Instance["TabPagesInlineEditorTemplate"] as System.Windows.DataTemplate;
            DialogEditorTemplate = EditorResources.Instance["TabPagesDialogEditorTemplate"] as System.Windows.DataTemplate;
        }
    }
}
