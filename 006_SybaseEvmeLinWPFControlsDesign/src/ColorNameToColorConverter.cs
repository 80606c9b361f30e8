using System;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Media;
using Sybase.EvmeLin.UIServices.Common;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Converts a ColorName string to Color. Returns a WPF Color, if passed value is valid. 
	/// If value cannot be translated, then returns a gray.
	/// </summary>
	public class ColorNameToColorConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value != null)
			{
				ColorInfo info = ColorHelper.getColorInfoByName(value.ToString());
				if (info != null)
				{
					return info.color;
				}
			}

			//not found in our lists then check the value. It might be an integer 
			int iColor = 0;

			try
			{
				iColor = (int)value;
			}
			catch (Exception)
			{
				return value;			//failed to convert. Let it fail.
			}

			SolidColorBrush converted = new SolidColorBrush(PBWPFColor.GetColor(iColor));
			return converted.Color;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return value;
		}
	}
}
