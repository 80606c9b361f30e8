using System;
using System.Windows;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using P = Sybase.EvmeLin.WPF.Controls.Design.Properties;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Interaction logic for BorderStyleDDControl.xaml
	/// </summary>
	public partial class BorderStyleDDControl : DropDownPictureListBox
	{
		string sLargestItem = "";

		public BorderStyleDDControl()
		{
			InitializeComponent();

			PBWPFPictureNameConverter converter = new PBWPFPictureNameConverter();
			System.Globalization.CultureInfo myCI = new CultureInfo("en-US");
			Array values = Enum.GetValues(typeof(PBBorderStyle));

			BorderStyleToPictureConverter borderStyleConverter = new BorderStyleToPictureConverter();

			foreach (object enumValue in values)
			{
				string enumItem = enumValue.ToString() + '!';

				string fileName = (string)borderStyleConverter.Convert(enumValue, typeof(string), null, myCI);
				int pictureIndex = AddPicture(fileName);

				string modifiedItem = (string)converter.ConvertTo(null, myCI, enumItem, typeof(string));		//prepend the name with "styles!"
				AddItem(modifiedItem, pictureIndex);

				//compare the size of items and save the largest so we can adjust the popup 
				if (modifiedItem.Length > sLargestItem.Length)
					sLargestItem = modifiedItem;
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
