/*
 * Fills a string list with the colorName of each ColorInfo returned by
 * PBCustomColors.GetCustomColors, keeping the order they come back in.
 */
using System.Collections.ObjectModel;
using Sybase.EvmeLin.UIServices.Common;
using System.Collections;
using System.Windows;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	public class ColorsCustomList : ObservableCollection<string>
	{
		int[] pbcustomvalues = { 134217956, 134217957, 134217958, 134217959, 134217961, 134217962, 134217963, 134217964, 134217965, 134217967, 134217968, 134217969, 134217971, 134217972, 134217973, 134217975};


		public ColorsCustomList()
		{
		    PBCustomColors pbColors = new PBCustomColors();
		    ArrayList colors = pbColors.GetCustomColors();
		    
            // The foreach casts each ArrayList element to ColorInfo, so an element of any other
            // type throws InvalidCastException.
            foreach( ColorInfo info in colors )
            {
                this.Add(info.colorName);
            }
		}
	}	
}
