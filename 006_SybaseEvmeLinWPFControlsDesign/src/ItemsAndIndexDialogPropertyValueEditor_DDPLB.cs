using System.Windows;
using Microsoft.Windows.Design.PropertyEditing;
using MDPE = Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Property Value Editor for property values that use item entries and index items
	/// </summary>
	public class ItemsAndIndexDialogPropertyValueEditor_DDPLB : MDPE.DialogPropertyValueEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ItemsAndIndexDialogPropertyValueEditor_DDPLB"/> class.
		/// </summary>
		public ItemsAndIndexDialogPropertyValueEditor_DDPLB()
		{
			InlineEditorTemplate = EditorResources.Instance["ItemsAndIndexListInlineEditorTemplate"] as DataTemplate;
			DialogEditorTemplate = EditorResources.Instance["ItemsAndIndexListDialogEditorTemplate_DDPLB"] as DataTemplate;
		}
	}
}
