/*
 * Three design-time property editors that differ only in the inline template each takes from
 * EditorResources by key, so any editing behaviour comes from those templates. A key that is
 * missing, or whose resource is not a DataTemplate, leaves InlineEditorTemplate null.
 */
using System.Windows;
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class PositiveNumberEditor : PropertyValueEditor
    {
        public PositiveNumberEditor()
        {
            InlineEditorTemplate = EditorResources.Instance["PositiveNumberInlineEditorTemplate"] as DataTemplate;           
        }
    }

    public class PositiveWidthHeightXYEditor : PropertyValueEditor
    {
        public PositiveWidthHeightXYEditor()
        {
            InlineEditorTemplate = EditorResources.Instance["PositiveWidthHeightXYInlineEditorTemplate"] as DataTemplate;
        }
    }
    

    public class PositiveNumberToUShortEditor : PropertyValueEditor
    {
        public PositiveNumberToUShortEditor()
        {
            InlineEditorTemplate = EditorResources.Instance["PositiveNumberToUShortInlineEditorTemplate"] as DataTemplate;
        }
    }
}
