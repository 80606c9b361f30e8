using System.Collections.Generic;
using System.Collections.ObjectModel;
using Sybase.EvmeLin.UIServices.Common;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// List of System's members
	/// </summary>
	public class ColorsSystemList : ObservableCollection<string>
	{
		private ObservableCollection<ColorInfo> _colorList = new ObservableCollection<ColorInfo>();

		/// <summary>
		/// Initializes a new instance of the <see cref="ColorsSystemList"/> class.
		/// </summary>
		public ColorsSystemList()
		{
			foreach (ColorInfo temp in PBColors.systemColors)
			{
				this.Add(temp.colorName);
			}
		}

		#region Helper Methods

		public ObservableCollection<ColorInfo> GetColorList()
		{
			return _colorList;
		}
		#endregion
	}
}
