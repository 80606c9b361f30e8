using System.Windows;
using Microsoft.Windows.Design.PropertyEditing;
using MDPE = Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Property Value Editor for property values that use code table value pairs
	/// </summary>
	public class CodeTableDialogPropertyValueEditor : MDPE.DialogPropertyValueEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="CodeTableDialogPropertyValueEditor"/> class.
		/// </summary>
		public CodeTableDialogPropertyValueEditor()
		{
			InlineEditorTemplate = EditorResources.Instance["CodeTableListInlineEditorTemplate"] as DataTemplate;
			DialogEditorTemplate = EditorResources.Instance["CodeTableListDialogEditorTemplate"] as DataTemplate;
		}
	}
}
