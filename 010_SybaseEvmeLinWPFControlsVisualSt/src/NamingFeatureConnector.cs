/*
 * Naming service for the designer, created as ControlDefaults' feature connector and published
 * into the editing context so other code can ask it for names. It wraps the designer's NameService
 * and scans ModelService for clashes. Tab items get an indexed tabItem name, other items use
 * NameService, and callers can build indexed names or check for duplicates.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Services;

using Sybase.EvmeLin.WPF.Controls;

//******************************************************************
//  Object Name                : NONE
//  Description                : shared by all contrls, initialize name for later creations, only not good to use in constructor pattern
//******************************************************************

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
	internal class NamingFeatureConnector : FeatureConnector<ControlDefaults>, INamingService
	{
		public NamingFeatureConnector(FeatureManager manager)
			: base(manager)
		{
			// Publishing in the constructor makes the service available from the moment the
			// feature manager creates the connector.
			Context.Services.Publish<INamingService>(this);// Publish this instance as the implementation of INamingService
		}

		public string AssignUniqueName(ModelItem item)
		{
			string strName = string.Empty;
			//check the naming service from SDK
			NameService ns = Context.Services.GetRequiredService<NameService>();

			//for naming, must limit scope to only Sybase WPF components
			//previous name is something like VisibleItem23, now it shall be called PBComboBox9 
			if (typeof(System.Windows.Controls.TabItem) == item.ItemType)
			{
				ModelService ms = Context.Services.GetRequiredService<ModelService>();
				string TabBaseName = ns.CreateValidName("Sybase.EvmeLin.WPF.Controls.TabPage");
				bool bDuplicated = true;//to loop against duplicated name from current name spaces
				int nIndex = 0;
				while (bDuplicated)
				{
					// The index starts at 1 and rises until the base-plus-index name matches no
					// TabPage in the model. Only that index is kept, so if TabPage names with 1
					// and 2 exist, the item becomes tabItem3.
					strName = String.Format(CultureInfo.InvariantCulture, "{0}{1}", TabBaseName, ++nIndex);
					bDuplicated = false;
					foreach (ModelItem temp in ms.Find(null, typeof(TabPage)))
					{
						if (bDuplicated = (strName == temp.Name))
						{
							break;
						}
					}
				}

				string newName = String.Format(CultureInfo.InvariantCulture, "tabItem{0}", nIndex);
				item.Name = newName; // to update header name too
				strName = newName;
			}
			else
			{
				strName = ns.AssignUniqueName(null, item);
			}

			return strName;
		}

		public bool HasBaseName(Type itemType, string itemName) // Indicate if the name parameter is based on the item name
		{
			NameService ns = Context.Services.GetRequiredService<NameService>();
			string className = TypeDescriptor.GetClassName(itemType);
			string baseName = ns.CreateValidName(className);

			// This is a case-insensitive prefix test, so any name that merely starts with the base
			// name also counts.
			return itemName.StartsWith(baseName, true, CultureInfo.InvariantCulture);
		}

		public bool IsUniqueName(string itemName)
		{
			// Stopping at two is enough, because the result only distinguishes between fewer than
			// two matches and two or more.
			int nShared = 0;//to control not so many visit on over-shared objects, 2 is the maximum

			ModelService ms = Context.Services.GetRequiredService<ModelService>();
			foreach (ModelItem temp in ms.Find(null, typeof(FrameworkElement)))
			{
				if (itemName == temp.Name)
				{
					++nShared;
					if (2 == nShared)
					{
						break;
					}
				}
			}

			// One match still counts as unique, which lets an item's own current name pass the
			// check.
			return (nShared < 2);
		}

		public string GetUniqueName(string strItemType, bool nonVisual, int addIndex)
		{
			string strName = string.Empty;
			NameService ns = Context.Services.GetRequiredService<NameService>();
			ModelService ms = Context.Services.GetRequiredService<ModelService>();

			// Non-visual names are returned as NameService builds them, with no index and no clash
			// check.
			if (nonVisual)
			{
				strName = ns.CreateValidName("PBNonVisualObject." + strItemType);
			}
			else
			{
				string ItemBaseName = ns.CreateValidName("Sybase.EvmeLin.WPF.Controls." + strItemType);
				bool bDuplicated = true;//to loop against duplicated name from current name spaces
				int nIndex = 0;
				while (bDuplicated)
				{
					// Only this path lowercases the base name; the tab item path keeps its
					// original case.
					strName = String.Format(CultureInfo.InvariantCulture, "{0}{1}", ItemBaseName.ToLower(), ++nIndex);
					bDuplicated = false;
					foreach (ModelItem temp in ms.Find(null, typeof(FrameworkElement)))
					{
						if (bDuplicated = (strName == temp.Name))
						{
							break;
						}
					}

					// This runs once, at the first free index. For example, with a taken index 1
					// and addIndex 3, index 2 is free, nIndex becomes 4, and the next pass tries
					// 5, skipping on past any names already taken.
					if (!bDuplicated && 0 < addIndex)//to make sure the input parameter is used, since sometimes all old contents have been deleted
					{
						bDuplicated = true;
						nIndex += addIndex - 1;
						addIndex = 0;
					}
				}
			}

			return strName;
		}
	}
}
