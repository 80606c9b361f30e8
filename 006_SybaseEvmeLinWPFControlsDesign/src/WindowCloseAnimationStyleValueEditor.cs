/*
 * Enum property editor for window close animation, with its inline DataTemplate fetched by key
 * through EnumValueEditor.
 */
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class WindowCloseAnimationStyleValueEditor : EnumValueEditor
    {
        public WindowCloseAnimationStyleValueEditor() : base("WindowCloseAnimationStyleInlineEditorTemplate") { }
    }
}
