/*
 * Gives the designer property grid an inline editor built from the AcceleratorInlineEditorTemplate
 * entry in EditorResources; a non-DataTemplate entry leaves the template null.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Model;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class AcceleratorPropertyValueEditor : PropertyValueEditor
    {
        public AcceleratorPropertyValueEditor()
        {
            this.InlineEditorTemplate = EditorResources.Instance["AcceleratorInlineEditorTemplate"] as DataTemplate;
        }
    }
}
