/*
 * Enum property editor whose inline DataTemplate is fetched by key through EnumValueEditor.
 */
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class WindowStateValueEditor : EnumValueEditor
    {
        public WindowStateValueEditor() : base("WindowStateInlineEditorTemplate") { }
    }
}
