using System;
using System.Windows;
using Microsoft.Windows.Design.PropertyEditing;
using MDPE = Microsoft.Windows.Design.PropertyEditing;
using Sybase.EvmeLin.DesignerServices;
using Sybase.EvmeLin.UIServices.Interfaces;
using System.Threading;


namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Property Value Editor for property values that launch popup browsers that are rooted on 
	/// EvmeLin Objects
	/// </summary>
	public class PBObjectDialogPropertyValueEditor : MDPE.DialogPropertyValueEditor
	{
		/// <summary>
		/// Gets or sets the type of the EvmeLin O-bject.
		/// </summary>
		/// <value>The type of the entry.</value>
		private string EntryType { get; set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="PBObjectDialogPropertyValueEditor"/> class.
		/// </summary>
		/// <param name="entryType">Type of the entry.</param>
		public PBObjectDialogPropertyValueEditor(string entryType)
		{
			EntryType = entryType;

			InlineEditorTemplate = EditorResources.Instance["FileBrowserInlineEditorTemplate"] as DataTemplate;
		}

		/// <summary>
		/// Shows the dialog.
		/// </summary>
		/// <param name="propertyValue">The property value.</param>
		/// <param name="commandSource">The command source.</param>
		public override void ShowDialog(PropertyValue propertyValue, System.Windows.IInputElement commandSource)
		{
			pbDispatchPlugOut.CreateClient();

			IPBRemObjDialogs server = new pbDispatchPlugOut();
			bool result = false;
			string obType = null;
			string path = null;

			EventWaitHandle serverDoneSignal = ((IPBDesignerServer)server).ServerDoneSignal;

			// Ask the server to show the dialog
			server.CallSelectObject(EntryType);
			serverDoneSignal.WaitOne();


			// process the result
			server.GetSelectObjectResult(ref result, ref obType, ref path);

			if (result && path != null)
			{
				if (propertyValue.StringValue != path)
				{
					propertyValue.StringValue = path;
				}
			}
		}
	}
}
