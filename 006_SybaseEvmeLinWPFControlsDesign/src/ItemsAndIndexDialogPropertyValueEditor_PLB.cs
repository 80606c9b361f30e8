using System.Windows;
using Microsoft.Windows.Design.PropertyEditing;
using MDPE = Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Property Value Editor for property values that use item entries and index items
	/// </summary>
	public class ItemsAndIndexDialogPropertyValueEditor_PLB : MDPE.DialogPropertyValueEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ItemsAndIndexDialogPropertyValueEditor_PLB"/> class.
		/// </summary>
		public ItemsAndIndexDialogPropertyValueEditor_PLB()
		{
			InlineEditorTemplate = EditorResources.Instance["ItemsAndIndexListInlineEditorTemplate"] as DataTemplate;
			DialogEditorTemplate = EditorResources.Instance["ItemsAndIndexListDialogEditorTemplate_PLB"] as DataTemplate;
		}
	}
}
