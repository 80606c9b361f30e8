using System.Windows;
using Microsoft.Win32;
using MDPE = Microsoft.Windows.Design.PropertyEditing;
using PD = System.Windows.Forms;
using P = Sybase.EvmeLin.WPF.Controls.Design.Properties;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Inline editor property for editing picture.
	/// Follows VB6 pattern
	/// </summary>
	public class PictureComboFileBrowserEditor : MDPE.DialogPropertyValueEditor
	{
		/// <summary>
		/// Initializes an instance of the <see cref="PictureComboFileBrowserEditor"/> class.
		/// </summary>
		public PictureComboFileBrowserEditor()
		{
			InlineEditorTemplate = EditorResources.Instance["PictureBrowserandComboBoxInlineEditorTemplate"] as DataTemplate;
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		/// <param name="propertyValue">The property value.</param>
		/// <param name="commandSource">The command source.</param>
		public override void ShowDialog(MDPE.PropertyValue propertyValue, System.Windows.IInputElement commandSource)
		{
			OpenFileDialog dialog = new OpenFileDialog();

			dialog.Title = P.Resources.ImageTitle;
			dialog.Multiselect = false;
			dialog.Filter = P.Resources.ImageFilter;
			dialog.FilterIndex = 1;
			dialog.RestoreDirectory = true;
			
			bool? result = dialog.ShowDialog();
			if (result.GetValueOrDefault() && result.HasValue)
			{
				propertyValue.StringValue = dialog.FileName;
			}
		}
	}
}
