/*
 * Sets up every control dropped on the design surface, in two layers: the shared ControlDefaults
 * initializer and, for some types, a per-type initializer that only sets Width and Height.
 * ControlDefaults works on the designer's model items rather than live controls. Types outside the
 * control library's namespace get a TabIndex. Library types get fixed caption text, empty picture
 * names and other defaults, then a TabOrder, then the target's font. Both tab paths read every
 * element in the model through GetMaxTabOrderAndTabIndex, so a new control always lands 10 past
 * the highest existing value.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

using Microsoft.Windows.Design;
using Microsoft.Windows.Design.Features;
using Microsoft.Windows.Design.Metadata;
using Microsoft.Windows.Design.Model;
using Microsoft.Windows.Design.Services;

using Sybase.EvmeLin.WPF.Controls;

using Sybase.EvmeLin.UIServices.Interfaces;
using Sybase.EvmeLin.DesignerServices;

//******************************************************************
//  Window Base                : Microsoft.Windows.Design.Model.DefaultInitializer
//  Object Name                : NONE
//  Description                : shared by all contrls, used to initialize property defaults from WPF
//******************************************************************

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
	/// <summary>
	/// Binds NamingFeatureConnector to this initializer, so the designer's feature manager
	/// activates the connector and its naming service once ControlDefaults is in use.
	/// </summary>
	[FeatureConnector(typeof(NamingFeatureConnector))]
	class ControlDefaults : DefaultInitializer
	{
		/// <summary>
		/// Matches exact types only, so a derived class of, for example, CheckBox returns false; a
		/// null type also returns false.
		/// </summary>
		public static bool hasTextAsContent(Type type)
		{
			if (type == null)
				return false;

			return (type == typeof(CheckBox) || type == typeof(CommandButton) || type == typeof(PictureButton) ||
				type == typeof(StaticText) || type == typeof(StaticHyperLink) || type == typeof(RadioButton));
		}

		/// <summary>
		/// Lists the drawing shapes, which InitializeDefaults never gives a TabOrder.
		/// </summary>
		public static bool isDrawObject(Type type)
		{
			return (type == typeof(Line) || type == typeof(Oval) || type == typeof(Rectangle) || type == typeof(RoundRectangle));
		}

		/// <summary>
		/// Exact-type test against the full set of library controls; like the other helpers it does
		/// not consider subclasses.
		/// </summary>
		public static bool isDragObject(Type type)
		{
			return (type == typeof(CheckBox) || type == typeof(CommandButton) || type == typeof(DataWindow) || type == typeof(DatePicker) ||
				type == typeof(DropDownListBox) || type == typeof(DropDownPictureListBox) || type == typeof(EditMask) || type == typeof(GroupBox) ||
				type == typeof(HProgressBar) || type == typeof(HScrollBar) || type == typeof(HTrackBar) ||
				type == typeof(InkPicture) || type == typeof(ListBox) || type == typeof(ListView) || type == typeof(MonthCalendar) ||
				type == typeof(MultiLineEdit) || type == typeof(Picture) || type == typeof(PictureButton) || type == typeof(PictureHyperLink) ||
				type == typeof(PictureListBox) || type == typeof(RadioButton) || type == typeof(RichTextEdit) || type == typeof(SingleLineEdit) ||
				type == typeof(StaticHyperLink) || type == typeof(StaticText) || type == typeof(Tab) || type == typeof(TreeView) ||
				type == typeof(UserObject) || type == typeof(VProgressBar) || type == typeof(VScrollBar) || type == typeof(VTrackBar));
		}

		/// <summary>
		/// These types are skipped when TabOrder is assigned, so they keep whatever TabOrder their
		/// own property default gives them.
		/// </summary>
		public static bool hasZeroTabOrder(Type type)
		{
			return (type == typeof(StaticText) || type == typeof(HProgressBar) || type == typeof(VProgressBar) || type == typeof(Picture));
		}

		/// <summary>
		/// Scans every FrameworkElement in the model and returns the largest tab value found, or 0
		/// when none has one. For example, items with TabOrder 10 and 20 and a TabIndex of 30 give
		/// 30, so the new control receives 40.
		/// </summary>
		private int GetMaxTabOrderAndTabIndex(ModelItem item, EditingContext context)
		{
			int currentTabOrder = 0;

			ModelService modelService = context.Services.GetService<ModelService>();

			foreach (ModelItem modelItem in modelService.Find(null, typeof(FrameworkElement)))
			{
				// A type that has a TabOrder property is read only through it, as Int16, even if
				// it also has TabIndex.
				if (null != modelItem.ItemType.GetProperty("TabOrder"))
				{
					if (currentTabOrder < (Int16)modelItem.Properties["TabOrder"].ComputedValue)
					{
						currentTabOrder = (Int16)modelItem.Properties["TabOrder"].ComputedValue;
					}
				}
				else if (null != modelItem.ItemType.GetProperty("TabIndex"))
				{
					// int.MaxValue is the default TabIndex of a WPF control, so an element never
					// given a tab position does not push the maximum to the top of the range.
					if (((int)modelItem.Properties["TabIndex"].ComputedValue != int.MaxValue) && (currentTabOrder < (int)modelItem.Properties["TabIndex"].ComputedValue))
					{
						currentTabOrder = (int)modelItem.Properties["TabIndex"].ComputedValue;
					}
				}
			}

			return currentTabOrder;
		}

		/// <summary>
		/// The base initializer runs first, and all later steps overwrite the values it set.
		/// </summary>
		public override void InitializeDefaults(ModelItem item, EditingContext context)
		{
			base.InitializeDefaults(item, context);

			// The full name differs for any type outside the control library's namespace, and also
			// for a nested type. Such items get only TabIndex, using the same maximum-plus-10
			// rule; none of the captions, tab order or fonts below apply to them.
			if (item.ItemType.FullName != "Sybase.EvmeLin.WPF.Controls." + item.ItemType.Name)//it is the third part object
			{
				if (null != item.ItemType.GetProperty("TabIndex"))
				{
					item.Properties["TabIndex"].SetValue(GetMaxTabOrderAndTabIndex(item, context) + 10);
				}
			}
			else
			{
				if (item.ItemType == typeof(SingleLineEdit) ||
					item.ItemType == typeof(MultiLineEdit) ||
					item.ItemType == typeof(CheckBox) ||
					item.ItemType == typeof(CommandButton) ||
					item.ItemType == typeof(RadioButton) ||
					item.ItemType == typeof(PictureButton) ||
					item.ItemType == typeof(StaticText) ||
					item.ItemType == typeof(StaticHyperLink))
				{
					// Each branch writes properties by name, so every listed type must expose them
					// or the indexer lookup fails.
					item.Properties["Text"].SetValue("none");
				}
				else if (item.ItemType == typeof(RoundRectangle))
				{
					item.Properties["CornerHeight"].SetValue((Int16)40);
					item.Properties["CornerWidth"].SetValue((Int16)46);
				}
				else if (item.ItemType == typeof(EditMask))
				{
					item.Properties["Text"].SetValue(".00");
					item.Properties["DisplayData"].SetValue(string.Empty);
				}
				else if (item.ItemType == typeof(ListView))
				{
					item.Properties["LargePictureName"].SetValue(string.Empty);
					item.Properties["SmallPictureName"].SetValue(string.Empty);
					item.Properties["StatePictureName"].SetValue(string.Empty);
				}
				else if (item.ItemType == typeof(TreeView))
				{
					item.Properties["PictureName"].SetValue(string.Empty);
					item.Properties["StatePictureName"].SetValue(string.Empty);
				}
				else if (item.ItemType == typeof(PictureListBox) || item.ItemType == typeof(DropDownPictureListBox))
				{
					item.Properties["PictureName"].SetValue(string.Empty);
				}
				else if (item.ItemType == typeof(GroupBox))
				{
					item.Properties["Header"].SetValue("none");
					item.Properties["Text"].SetValue("none");
				}
				else if (item.ItemType == typeof(DataWindow))
				{
					item.Properties["LiveScroll"].SetValue(true);
				}

				// The property test comes first because the indexer is used only when TabOrder
				// exists. Drawing shapes and zero-tab-order types are left without a computed
				// position.
				if (null != item.ItemType.GetProperty("TabOrder") && !isDrawObject(item.ItemType) && !hasZeroTabOrder(item.ItemType))
				{
					item.Properties["TabOrder"].SetValue((Int16)(GetMaxTabOrderAndTabIndex(item, context) + 10));
				}

				// Only controls with a FaceName property take the target's font, and the font is
				// applied after the type-specific defaults above.
				if (null != item.ItemType.GetProperty("FaceName"))
				{
                    IPBDesignerTarget pbDesignerTarget = new pbDesignerTarget();
                    string strFaceName = null; Int16 shTextSize = 0; Int16 shWeight = 0; bool bItalic = false; bool bUnderline = false;
                    // The call fills the ref variables. If strFaceName stays null, nothing below
                    // runs and the control keeps its own font settings.
                    pbDesignerTarget.GetTargetFontInfo(ref strFaceName, ref shTextSize, ref shWeight, ref bItalic, ref bUnderline);
                    if (strFaceName != null)
                    {
                        // Each value is written only when it differs from the computed one, so a
                        // value the control already has by default is not set again explicitly.
                        if (strFaceName != (string)item.Properties["FaceName"].ComputedValue)
                        {
                            item.Properties["FaceName"].SetValue(strFaceName);
                        }

                        // This reads TextSize as Int16 and assumes every control with FaceName
                        // also has TextSize, Italic and UnderLine.
                        if (shTextSize != (Int16)item.Properties["TextSize"].ComputedValue)
                        {
                            item.Properties["TextSize"].SetValue(shTextSize);
                        }

                        // Weight takes priority; PBFontWeight is used only on a type that lacks a
                        // Weight property.
                        if (null != item.ItemType.GetProperty("Weight"))
                        {
                            if (shWeight != (Int16)item.Properties["Weight"].ComputedValue)
                            {
                                item.Properties["Weight"].SetValue(shWeight);
                            }
                        }
                        else if (null != item.ItemType.GetProperty("PBFontWeight") && (shWeight != (Int16)item.Properties["PBFontWeight"].ComputedValue))
                        {
                            item.Properties["PBFontWeight"].SetValue(shWeight);
                        }

                        // Italic and UnderLine can only be switched on here. A control whose
                        // default is already true keeps it even when the target's font has them
                        // off.
                        if (false == (bool)item.Properties["Italic"].ComputedValue)
                        {
                            if (bItalic)
                            {
                                item.Properties["Italic"].SetValue(bItalic);
                            }
                        }

                        if (false == (bool)item.Properties["UnderLine"].ComputedValue)
                        {
                            if (bUnderline)
                            {
                                item.Properties["UnderLine"].SetValue(bUnderline);
                            }
                        }
                    }
				}
			}
		}
	}

	/// <summary>
	/// Each per-type initializer below sets only Width and Height and does not call the base
	/// method; caption, tab order and font come from ControlDefaults.
	/// </summary>
	class CheckBoxDefaults : DefaultInitializer
	{
		public override void InitializeDefaults(ModelItem item, EditingContext context)
		{
			item.Properties[PlatformTypes.FrameworkElement.WidthProperty].SetValue(88d);
			item.Properties[PlatformTypes.FrameworkElement.HeightProperty].SetValue(20d);
		}
	}

	class HScrollBarDefaults : DefaultInitializer
	{
		public override void InitializeDefaults(ModelItem item, EditingContext context)
		{
			item.Properties[PlatformTypes.FrameworkElement.WidthProperty].SetValue(68d);
			item.Properties[PlatformTypes.FrameworkElement.HeightProperty].SetValue(17d);
		}
	}

	class InkPictureDefaults : DefaultInitializer
	{
		public override void InitializeDefaults(ModelItem item, EditingContext context)
		{
			item.Properties[PlatformTypes.FrameworkElement.WidthProperty].SetValue(125d);
			item.Properties[PlatformTypes.FrameworkElement.HeightProperty].SetValue(150d);
		}
	}

	class MultiLineEditDefaults : DefaultInitializer
	{
		public override void InitializeDefaults(ModelItem item, EditingContext context)
		{
			item.Properties[PlatformTypes.FrameworkElement.WidthProperty].SetValue(105d);
			item.Properties[PlatformTypes.FrameworkElement.HeightProperty].SetValue(100d);
		}
	}

	class PictureButtonDefaults : DefaultInitializer
	{
		public override void InitializeDefaults(ModelItem item, EditingContext context)
		{
			item.Properties[PlatformTypes.FrameworkElement.WidthProperty].SetValue(88d);
			item.Properties[PlatformTypes.FrameworkElement.HeightProperty].SetValue(56d);
		}
	}

	class RadioButtonDefaults : DefaultInitializer
	{
		public override void InitializeDefaults(ModelItem item, EditingContext context)
		{
			item.Properties[PlatformTypes.FrameworkElement.WidthProperty].SetValue(88d);
			item.Properties[PlatformTypes.FrameworkElement.HeightProperty].SetValue(20d);
		}
	}

	/// <summary>
	/// The vertical bars reuse the horizontal dimensions turned on their side; for example, the
	/// vertical scroll bar is 17 wide and 68 high, the reverse of HScrollBarDefaults.
	/// </summary>
	class VProgressBarDefaults : DefaultInitializer
	{
		public override void InitializeDefaults(ModelItem item, EditingContext context)
		{
			item.Properties[PlatformTypes.FrameworkElement.WidthProperty].SetValue(17d);
			item.Properties[PlatformTypes.FrameworkElement.HeightProperty].SetValue(136d);
		}
	}

	class VScrollBarDefaults : DefaultInitializer
	{
		public override void InitializeDefaults(ModelItem item, EditingContext context)
		{
			item.Properties[PlatformTypes.FrameworkElement.WidthProperty].SetValue(17d);
			item.Properties[PlatformTypes.FrameworkElement.HeightProperty].SetValue(68d);
		}
	}

	class VTrackBarDefaults : DefaultInitializer
	{
		public override void InitializeDefaults(ModelItem item, EditingContext context)
		{
			item.Properties[PlatformTypes.FrameworkElement.WidthProperty].SetValue(34d);
			item.Properties[PlatformTypes.FrameworkElement.HeightProperty].SetValue(136d);
		}
	}
}
