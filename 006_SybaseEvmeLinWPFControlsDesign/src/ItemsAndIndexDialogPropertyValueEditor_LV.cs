using System.Windows;
using Microsoft.Windows.Design.PropertyEditing;
using MDPE = Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Property Value Editor for property values that use item entries 
	/// </summary>
	public class ItemsAndIndexDialogPropertyValueEditor_LV : MDPE.DialogPropertyValueEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ItemsAndIndexDialogPropertyValueEditor_LV"/> class.
		/// </summary>
		public ItemsAndIndexDialogPropertyValueEditor_LV()
		{
			InlineEditorTemplate = EditorResources.Instance["ItemsAndIndexListInlineEditorTemplate"] as DataTemplate;
			DialogEditorTemplate = EditorResources.Instance["ItemsAndIndexListDialogEditorTemplate_LV"] as DataTemplate;
		}
	}
}
