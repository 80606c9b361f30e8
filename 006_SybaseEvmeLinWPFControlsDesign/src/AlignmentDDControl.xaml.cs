using System;
using System.Windows;
using Sybase.DataWindow;
using Sybase.EvmeLin.WPF.Controls;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;


namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Interaction logic for AlignmentDDControl.xaml
	/// </summary>
	public partial class AlignmentDDControl : DropDownPictureListBox
	{
		string sLargestItem = "";

		public AlignmentDDControl()
		{
			InitializeComponent();

			System.Globalization.CultureInfo myCI = new CultureInfo("en-US");
			Array values = Enum.GetValues(typeof(PBAlignment));


			foreach (object value in values)
			{
				AlignmentToPictureConverter alignmentConverter = new AlignmentToPictureConverter();

				string s = value.ToString() + '!';

				string fileName = (string)alignmentConverter.Convert(value.ToString(), typeof(string), null, myCI);
				int pictureIndex = AddPicture(fileName);
				AddItem(s, pictureIndex);
				if (s.Length > sLargestItem.Length)
					sLargestItem = s;
			}
		}

		protected override void OnDropDownClosed(EventArgs e)
		{
			//we can rely here on the fact that in this underlying DDPLB this event doesn't exist. 
			//therefore, every setting of Width here means its our explicit resizing and we don't interfer with DDPLB's behavior.
			Width = Double.NaN;
			
			base.OnDropDownClosed(e); //this will call DataWindow assembly
		}

		protected override void OnDropDownOpened(EventArgs e)
		{
			//Adjust dropdown width if necessary
			//What is the width required for the widest item?
			float fsize = 0;
			try
			{
				fsize = float.Parse(base.FontSize.ToString());
			}
			catch (Exception ex)
			{
				fsize = 8;
			}

			Font drawFont = new Font(base.FontFamily.ToString(), fsize); 
			System.Drawing.Size longestItemWidth;

			// Measure string.
			using(drawFont)
			{
				longestItemWidth = TextRenderer.MeasureText(sLargestItem, drawFont);
				// Now, make drop list wide enough to accommodate the longest item
				// if it is wider than the drop list
				if (longestItemWidth.Width > this.ActualWidth) //the actual width of dropdownlistbox itself.
					this.Width = longestItemWidth.Width;
			}
		}	
	}
}
