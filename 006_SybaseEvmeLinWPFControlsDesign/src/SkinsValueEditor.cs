using System.Windows;
using MDPE = Microsoft.Windows.Design.PropertyEditing;
using PD = System.Windows.Forms;
using P = Sybase.EvmeLin.WPF.Controls.Design.Properties;
using Sybase.EvmeLin.DesignerServices;
using Sybase.EvmeLin.UIServices.Interfaces;
using System.Threading;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Inline editor property for editing skin.
	/// Follows VB6 pattern
	/// </summary>
	public class SkinsValueEditor : MDPE.DialogPropertyValueEditor
	{
		/// <summary>
		/// Initializes an instance of the <see cref="SkinsValueEditor"/> class.
		/// </summary>
		public SkinsValueEditor()
		{
			InlineEditorTemplate = EditorResources.Instance["SkinsInlineEditorTemplate"] as DataTemplate;
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		/// <param name="propertyValue">The property value.</param>
		/// <param name="commandSource">The command source.</param>
		public override void ShowDialog(MDPE.PropertyValue propertyValue, System.Windows.IInputElement commandSource)
		{
			using (PD.OpenFileDialog openFileDialog = new PD.OpenFileDialog())
			{
				openFileDialog.Title = P.Resources.SkinsTitle;
				openFileDialog.Multiselect = false;
				openFileDialog.Filter = (string)P.Resources.SkinsFilter;
				openFileDialog.FilterIndex = 1;
				openFileDialog.RestoreDirectory = true;

				//open the file dialog in the targeted project's dir
				//initialize server
				pbDesignerTarget.CreateClient();

				//get designtime directory of the target
				IPBDesignerTarget server = new pbDesignerTarget();
				EventWaitHandle startServerSignal = ((IPBDesignerServer)server).StartServerSignal;
				EventWaitHandle doneSignal = ((IPBDesignerServer)server).ServerDoneSignal;

				//the initial dir will be Target's label directory
				startServerSignal.Set();
				doneSignal.WaitOne();
				openFileDialog.InitialDirectory = server.GetTargetDirectory();

				if (openFileDialog.ShowDialog() == PD.DialogResult.OK )
				{
					propertyValue.StringValue = openFileDialog.FileName;
				}
			}
		}
	}
}
