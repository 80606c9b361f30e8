/*
 * Enum property editor whose inline DataTemplate is fetched by key through EnumValueEditor's
 * constructor.
 */
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class RichTextToolbarActivationValueEditor : EnumValueEditor
    {
        public RichTextToolbarActivationValueEditor() : base("RichTextToolbarActivationInlineEditorTemplate") { }
    }
}
