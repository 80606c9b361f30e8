/*
 * Property value editor whose inline template comes from the shared EditorResources lookup in
 * EnumValueEditor.
 */
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class AccessibleRoleValueEditor : EnumValueEditor
    {
        public AccessibleRoleValueEditor()
            : base("AssessibleRoleInlineEditorTemplate")
        {
        }
    }
}
