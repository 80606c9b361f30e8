/*
 * Enum property editor whose inline DataTemplate is fetched by key through EnumValueEditor's
 * constructor.
 */
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class InkPicEditModeValueEditor : EnumValueEditor
    {
        public InkPicEditModeValueEditor() : base("InkPicEditModeInlineEditorTemplate") { }
    }
}
