/*
 * Gives the designer property grid an inline editor built from the
 * AnimationTimeInlineEditorTemplate entry in EditorResources; a non-DataTemplate entry leaves the
 * template null.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Model;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class AnimationTimePropertyValueEditor : PropertyValueEditor
    {
        public AnimationTimePropertyValueEditor()
        {
            this.InlineEditorTemplate = EditorResources.Instance["AnimationTimeInlineEditorTemplate"] as DataTemplate;
        }
    }
}
