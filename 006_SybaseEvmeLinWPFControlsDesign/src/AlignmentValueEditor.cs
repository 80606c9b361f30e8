/*
 * Two enum property editors that differ only in the resource key each one passes to
 * EnumValueEditor for its inline template.
 */
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class AlignmentValueEditor : EnumValueEditor
    {
        public AlignmentValueEditor() : base("AlignmentInlineEditorTemplate") { }
    }

    public class ShortAlignmentValueEditor : EnumValueEditor
    {
        public ShortAlignmentValueEditor() : base("ShortAlignmentInlineEditorTemplate") { }
    }
}
