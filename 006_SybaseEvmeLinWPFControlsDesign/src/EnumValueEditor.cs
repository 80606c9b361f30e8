/*
 * Base for the enum property editors: each subclass passes a resource key, and the constructor
 * installs the matching resource from EditorResources as the inline editor template.
 */
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class EnumValueEditor : PropertyValueEditor
    {
        public EnumValueEditor(string template)
        {
            // The as-cast leaves InlineEditorTemplate null when the resource under this key is not
            // a DataTemplate.
            InlineEditorTemplate = EditorResources.Instance[template] as System.Windows.DataTemplate;

        }

    }
}
