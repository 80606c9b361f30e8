using Microsoft.Windows.Design.PropertyEditing;
using MDPE = Microsoft.Windows.Design.PropertyEditing;
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Extended Editor for DataWindow.Brush.Color. 
	/// This editor will allow the user to modifiy the brush and return a valid value that can
	/// be exchanged with PB DesignerServer.
	/// In order to make things consistant, this editor will use the same services as the ColorExtendedEditor.
	/// This is the same editor that is in use in VB6.
	/// </summary>
	public class BrushExtendedEditor : MDPE.ExtendedPropertyValueEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BrushExtendedEditor"/> class.
		/// </summary>
		public BrushExtendedEditor()
		{
			ExtendedEditorTemplate = EditorResources.Instance["BrushExtendedEditorTemplate"] as DataTemplate;
			InlineEditorTemplate = EditorResources.Instance["BrushInlineEditorTemplate"] as DataTemplate;
		}
	}
}
