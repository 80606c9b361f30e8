/*
 * Property editor that takes two templates from EditorResources, one for the inline cell and one
 * for the dialog. A missing resource, or one that is not a DataTemplate, leaves that template
 * null.
 */
using Microsoft.Windows.Design.PropertyEditing;
using System.Windows.Controls;
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class PictureListDialogPropertyValueEditor : DialogPropertyValueEditor
    {
        public PictureListDialogPropertyValueEditor()
        {
            InlineEditorTemplate = EditorResources.Instance["PictureListInlineEditorTemplate"] as DataTemplate;
            DialogEditorTemplate = EditorResources.Instance["PictureListDialogEditorTemplate"] as DataTemplate;
        }

    }//end of class
}
