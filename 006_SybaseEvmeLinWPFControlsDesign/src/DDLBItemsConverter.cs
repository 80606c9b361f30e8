/*
 * Flattens a designer collection of list items into an ArrayList of their Item strings, and
 * ConvertBack hands the value back untouched.
 */
using System;
using System.Windows.Data;
using Microsoft.Windows.Design.PropertyEditing;
using System.Collections;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	public class DDLBItemsConverter : IValueConverter
	{
		#region IValueConverter Members

		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			ArrayList retVal = new ArrayList();
			string sItem = "";
			PropertyValueCollection csItems = value as PropertyValueCollection;
			// One entry is added per element, in order. Elements whose value is neither a
			// ListBoxItem nor a ListViewItem add an empty string, so positions stay aligned with
			// the source collection.
			foreach (PropertyValue item in csItems)
			{
				sItem = "";

				if (item.Value is ListBoxItem)
				{
					ListBoxItem elb = (ListBoxItem)item.Value;
					sItem = elb.Item;
				}
				else if (item.Value is ListViewItem)
				{
					ListViewItem lvi = (ListViewItem)item.Value;
					sItem = lvi.Item;
				}
				retVal.Add(sItem);
			}
			return retVal;
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value;
		}

		#endregion
	}
}
