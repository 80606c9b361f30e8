/*
 * Translates PB integer colors to display names and back for WPF bindings. Convert prefers a
 * ColorHelper name and otherwise formats the integer with PBWPFColorConverter; ConvertBack accepts
 * an integer string or a known color name.
 */
using System;
using System.Windows.Data;
using Sybase.EvmeLin.UIServices.Common;
using P = Sybase.EvmeLin.WPF.Controls.Design.Properties;
using System.Windows.Forms;
using System.Globalization;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	public class PBColorToColorNameConverter : System.Windows.Data.IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			int iValue = 0;

			if (value != null )
			{
				iValue = (int)value;

				ColorInfo info = ColorHelper.getColorInfoByPBValue(iValue);
				if (info != null)
				{
					return info.colorName;
				}
			}

			//otherwise use WPF defined colors if there's a match
			PBWPFColorConverter converter = new PBWPFColorConverter();
			// A null value reaches here with iValue still 0.
			return converter.ConvertTo(null, new CultureInfo("en-US"), iValue, typeof(string));
		}

		public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			int pbInt = 0;
			try
			{
				// For example "255" parses and is returned as 255, while "Red" throws and falls
				// through to a lowercase name lookup.
				pbInt = int.Parse(value.ToString());
				return pbInt;				//what user entered was an int
			}
			catch (Exception)
			{
				string colorName = value.ToString().ToLowerInvariant();
				ColorInfo info = ColorHelper.getColorInfoByName(colorName);
				if (info != null)
				{
					return info.pbColorInt;
				}

				//string can't be found
				if (!EditorResources.Instance.bShowingError)
				{
					string message = P.Resources.ColorErrorMsg.Replace("%1", value.ToString());
					// The shared flag stays set while the modal box is open, so a nested
					// ConvertBack skips the message.
					EditorResources.Instance.bShowingError = true;
					System.Windows.Forms.MessageBox.Show(message, P.Resources.ColorErrorTitle);
					EditorResources.Instance.bShowingError = false;
					return System.Windows.Data.Binding.DoNothing;
				}
			}

			// Binding.DoNothing leaves the bound source value unchanged.
			return System.Windows.Data.Binding.DoNothing;
		}

		#endregion
	}
}
