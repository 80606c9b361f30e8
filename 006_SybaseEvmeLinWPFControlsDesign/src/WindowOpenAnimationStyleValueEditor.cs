/*
 * Enum property editor for window open animation, with its inline DataTemplate fetched by key
 * through EnumValueEditor.
 */
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class WindowOpenAnimationStyleValueEditor : EnumValueEditor
    {
        public WindowOpenAnimationStyleValueEditor() : base("WindowOpenAnimationStyleInlineEditorTemplate") { }
    }
}
