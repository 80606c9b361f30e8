/*
 * Property editor that fetches its inline template straight from EditorResources, bypassing
 * EnumValueEditor; the as-cast leaves it null if the resource is not a DataTemplate.
 */
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
   public class AnimationTimeEditor : PropertyValueEditor
   {
        
        public AnimationTimeEditor()
        {
            InlineEditorTemplate = EditorResources.Instance["AnimationTimeInlineEditorTemplate"] as System.Windows.DataTemplate;
        }
   }
}
