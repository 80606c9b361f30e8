using System.Windows;
using Microsoft.Win32;
using MDPE = Microsoft.Windows.Design.PropertyEditing;
using PD = System.Windows.Forms;
using P = Sybase.EvmeLin.WPF.Controls.Design.Properties;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Property Value Editor for property values that cursor pictures
	/// </summary>
	public class PointerFileBrowserPropertyValueEditor : MDPE.DialogPropertyValueEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PointerFileBrowserPropertyValueEditor"/> class.
		/// </summary>
		public PointerFileBrowserPropertyValueEditor()
		{
			InlineEditorTemplate = EditorResources.Instance["PointerInlineEditorTemplate"] as DataTemplate;
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		/// <param name="propertyValue">The property value.</param>
		/// <param name="commandSource">The command source.</param>
		public override void ShowDialog(MDPE.PropertyValue propertyValue, System.Windows.IInputElement commandSource)
		{
			OpenFileDialog dialog = new OpenFileDialog();

			dialog.Title = P.Resources.PointerTitle;
			dialog.Multiselect = false;
			dialog.Filter = P.Resources.PointerFilter;
			dialog.FilterIndex = 1;
			dialog.RestoreDirectory = true;

			bool? result = dialog.ShowDialog();
			if (result.GetValueOrDefault() && result.HasValue )
			{
				propertyValue.StringValue = dialog.FileName;
			}
		}
	}
}
