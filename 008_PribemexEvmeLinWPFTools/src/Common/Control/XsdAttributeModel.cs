/*
 * Holds the description of one schema attribute as plain get/set properties with no validation:
 * its name, data type, an explanatory rule text and a list of XsdEnumModel items.
 */
using System;
using System.Collections.Generic;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
	/// <summary>
	/// Description of XsdAttributeModel.
	/// </summary>
	public class XsdAttributeModel
	{
		private String _name;
		private String _dataType;
		private String _rule;
		private IList<XsdEnumModel> _enumItems;
		public String Name
		{
			get { return _name; }
			set { _name = value; }
		}
		public String DataType
		{
			get { return _dataType; }
			set { _dataType = value; }
		}
		/// <summary>
		/// RuleExplain reads and writes the _rule field.
		/// </summary>
		public String RuleExplain
		{
			get { return _rule; }
			set { _rule = value; }
		}
		public IList<XsdEnumModel> EnumItems
		{
			get { return _enumItems; }
			set { _enumItems = value; }
		}
	}
}
