/*
 * Property editor that fetches its inline template straight from EditorResources, leaving it null
 * if the resource is not a DataTemplate.
 */
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class MaxSelectCountEditor : PropertyValueEditor
    {  
        public MaxSelectCountEditor()
        {
            InlineEditorTemplate = EditorResources.Instance["MaxSelectCountInlineEditorTemplate"] as System.Windows.DataTemplate;
        }
    }
}
