/*
 * Gives the designer property grid an inline editor built from the ValueInlineEditorTemplate entry
 * in EditorResources; a non-DataTemplate entry leaves the template null.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Model;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class ValuePropertyValueEditor : PropertyValueEditor
    {
        public ValuePropertyValueEditor()
        {
            this.InlineEditorTemplate = EditorResources.Instance["ValueInlineEditorTemplate"] as DataTemplate;
        }
    }
}
