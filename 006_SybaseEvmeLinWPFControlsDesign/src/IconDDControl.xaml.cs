using System;
using System.Windows;
using Sybase.DataWindow;
using Sybase.EvmeLin.WPF.Controls;
using Sybase.EvmeLin.DesignerServices;
using Sybase.EvmeLin.UIServices.Interfaces;
using System.Collections;
using System.Collections.Generic;
using Sybase.EvmeLin.LibraryManager;

using Sybase.EvmeLin.LibraryManager.SystemFunctionHelpers;
using System.IO;
using Sybase.EvmeLin.UIServices.Common;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using P = Sybase.EvmeLin.WPF.Controls.Design.Properties;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Interaction logic for IconDDControl.xaml
	/// </summary>
	public partial class IconDDControl : DropDownPictureListBox
	{
		private string sTarget;
		private bool showIcons;
		public IconDDControl()
		{
			InitializeComponent();
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			Width = Double.NaN;
			base.OnDropDownClosed(e); //this will call DataWindow assembly
		}

		protected override void OnDropDownOpened(EventArgs e)
		{
			// It seems when this method returns the items get inserted wrong but if I Hide the 
			// combo while it inserts the items it works! But a hack!
			this.Visible = false;

			this.Items.Clear();
			this.PictureName = "";

			string sLargestItem = "";
			AddPicture("Blank!");

			IPBDesignerTarget dt = new pbDesignerTarget();
			bool bGotProp = dt.GetGotProperties();

			if (bGotProp == false)
			{
				EventWaitHandle startServerSignal = ((IPBDesignerServer)dt).StartServerSignal;
				EventWaitHandle doneSignal = ((IPBDesignerServer)dt).ServerDoneSignal;

				dt.SetUpdateType("properties");
				startServerSignal.Set();						// This generates the complete event if call exited OK
				doneSignal.WaitOne();
			}
			sTarget = dt.GetTargetFullPath();

			if (sTarget != null && sTarget.Length > 0)
			{		
				List<PBTargetResource> targetResources = SystemFunctionHelpers.SystemFunctionHelpersIDE.GetBuildResourcesInTarget(sTarget, false);
				foreach (PBTargetResource res in targetResources)
				{
					if (isIcon(res.FileName))
					{
						int pictureIndex = AddPicture(res.FileName);
						AddItem(res.FileName, pictureIndex);

						if (res.FileName.Length > sLargestItem.Length)
							sLargestItem = res.FileName;
					}
				}
			}

			//include system icons

			showIcons = dt.GetShowStockIcons();
			if (showIcons)
			{
				ArrayList arlSortedList = new ArrayList();

				foreach (string iconName in new DragIconList())
				{
					arlSortedList.Add(iconName);
				}

				arlSortedList.Sort(0, arlSortedList.Count, new SortbyName());

				foreach (string iconName in arlSortedList)
				{
					int iconIndex = AddPicture(iconName);
					AddItem(iconName, iconIndex);
					if (iconName.Length > sLargestItem.Length)
						sLargestItem = iconName;
				}
			}

			{
				//adjust the popup to new size if this line will cause the drop down to be larger than what it currently is
				float fsize = 0;
				try
				{
					fsize = float.Parse(this.FontSize.ToString());
				}
				catch (Exception)
				{
					fsize = 8;
				}

				using (Font drawFont = new Font(this.FontFamily.ToString(), fsize)) 
				{
					System.Drawing.Size longestItemWidth;

					longestItemWidth = TextRenderer.MeasureText(sLargestItem, drawFont);
					if (longestItemWidth.Width > this.ActualWidth) //the actual width of dropdownlistbox itself.
						this.Width = longestItemWidth.Width;
				}

				Visible = true;
			}
		}

		private static bool isIcon(string res)
		{
			string[] arlSupportedExtensions = {".ico"};
			string extension = System.IO.Path.GetExtension(res);

			foreach (string supportedExtension in arlSupportedExtensions)
			{
				if (extension.ToLower() == supportedExtension.ToLower())
				{
					return true;
				}
			}
			return false;
		}
	}
}
