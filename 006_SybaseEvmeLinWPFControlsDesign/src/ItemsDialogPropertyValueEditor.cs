using System.Windows;
using System.Windows.Controls;
using Microsoft.Windows.Design.PropertyEditing;
using Microsoft.Windows.Design.Model;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Represents a custom <see cref="PropertyValueEditor"/> for editing the values of a 
    /// TextBox. It defines both an inline and dialog editor for editing the values via a ListBox.
    /// </summary>
    public class ItemsDialogPropertyValueEditor_LB : DialogPropertyValueEditor
    {
        public ItemsDialogPropertyValueEditor_LB()
        {
            this.InlineEditorTemplate = EditorResources.Instance["ItemsListInlineEditorTemplate"] as DataTemplate;
            this.DialogEditorTemplate = EditorResources.Instance["ItemsListDialogEditorTemplate_LB"] as DataTemplate;
        }
    }
    public class ItemsDialogPropertyValueEditor_DDLB : DialogPropertyValueEditor
    {
        public ItemsDialogPropertyValueEditor_DDLB()
        {
            this.InlineEditorTemplate = EditorResources.Instance["ItemsListInlineEditorTemplate"] as DataTemplate;
            this.DialogEditorTemplate = EditorResources.Instance["ItemsListDialogEditorTemplate_DDLB"] as DataTemplate;
        }
    }
}
