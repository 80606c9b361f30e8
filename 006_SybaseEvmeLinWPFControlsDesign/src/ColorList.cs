/*
 * Turns enum values into observable lists of dropdown entries for property editors. EnumList calls
 * Enum.GetValues on the type it is given and adds each value's name with '!' appended, in the
 * order GetValues returns them. Most classes here only pass an enum type to that constructor, and
 * some share one: AlignmentList and HTextAlignList both use PBAlignment, and the window open and
 * close animation lists both use PBWindowAnimationStyle. A few lists build their items themselves:
 * one filters out a value, one renames two values, one holds two fixed entries, and one reads
 * names from SkinMgr.
 */
using System.Collections.ObjectModel;
using System;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
	/// <summary>
	/// Base for the enum-backed lists: it is filled once in its constructor, and every entry is a
	/// DropDownListBoxItem holding text rather than the enum value.
	/// </summary>
	public class EnumList : ObservableCollection<DropDownListBoxItem>
	{
		/// <summary>
		/// The type argument must be an enum type, because Enum.GetValues throws for any other
		/// type.
		/// </summary>
		public EnumList(Type type)
		{
			Array myArray = null;
			try
			{
    		    myArray = Enum.GetValues(type);
			}
			catch( Exception )
			{
			}
		    foreach (Object value in myArray) 
		    {
				// The item text is the member name plus '!', so a member named Left would show as
				// "Left!".
				Add(new DropDownListBoxItem(value.ToString() + '!'));
		    }
		}
	}
	
    /// <summary>
    /// Like the other EnumList subclasses below, this one adds nothing beyond choosing the enum
    /// type.
    /// </summary>
    public class AccessibleRoleList : EnumList
    {
        public AccessibleRoleList()
            : base(typeof(PBAccessibleRole))
        {
        }
    }
	
    public class AlignmentList : EnumList
    {
        public AlignmentList()
            : base(typeof(PBAlignment))
        {
        }
    }

    /// <summary>
    /// Holds plain strings rather than DropDownListBoxItem objects and reads PBAlignment directly,
    /// so it can drop a value that AlignmentList keeps.
    /// </summary>
    public class ShortAlignmentList : ObservableCollection<string>
    {
        public ShortAlignmentList()
        {
            Array myArray = Enum.GetValues(typeof(PBAlignment));
            foreach (Object value in myArray)
            {
                // The comparison is case-insensitive, so a member spelled Justify or JUSTIFY is
                // skipped the same way; every other member gets the '!' suffix.
                if (value.ToString().ToLowerInvariant() != "justify")
                {
                    Add(value.ToString() + '!');
                }
            }
        }
    }

    public class ArrangeOpenList : EnumList
    {
        public ArrangeOpenList()
            : base(typeof(PBArrangeOpen))
        {
        }
    }

    public class ArrangeTypeList : EnumList
    {
        public ArrangeTypeList()
            : base(typeof(PBArrangeTypes))
        {
        }
    }
	
    public class BorderStyleList : EnumList
    {
        public BorderStyleList()
            : base(typeof(PBBorderStyle))
        {
        }
    }
	
    public class ClipBoardFormatList : EnumList
    {
        public ClipBoardFormatList()
            : base(typeof(PBClipBoardFormat))
        {
        }
    }

    public class DateTimeFormatList : EnumList
    {
        public DateTimeFormatList()
            : base(typeof(PBDateTimeFormat))
        {
        }
    }

    public class DirectionList : EnumList
    {
        public DirectionList()
            : base(typeof(PBDirection))
        {
        }
    }

    public class DisplaySizeModeList : EnumList
    {
        public DisplaySizeModeList()
            : base(typeof(PBDisplaySizeMode))
        {
        }
    }

    /// <summary>
    /// Fixed list: its two entries don't come from an enum, carry no '!' suffix and show their
    /// number in parentheses.
    /// </summary>
    public class EraserModeList : ObservableCollection<DropDownListBoxItem>
    {
        public EraserModeList()
        {
            Add(new DropDownListBoxItem("StrokeErase (0)"));
            Add(new DropDownListBoxItem("PointErase (1)"));
        }
    }

    public class FillPatternList : EnumList
    {
        public FillPatternList()
            : base(typeof(PBFillPattern))
        {
        }
    }

    /// <summary>
    /// Uses the WPF FlowDirection enum, so the entries are "LeftToRight!" and "RightToLeft!".
    /// </summary>
    public class FlowDirectionList : EnumList
    {
        public FlowDirectionList()
            : base(typeof(System.Windows.FlowDirection))
        {
        }
    }

    public class FontCharsetList : EnumList
    {
        public FontCharsetList()
            : base(typeof(PBFontCharSet))
        {
        }
    }

    public class FontFamilyList : EnumList
    {
        public FontFamilyList()
            : base(typeof(PBFontFamily))
        {
        }
    }

    public class FontPitchList : EnumList
    {
        public FontPitchList()
            : base(typeof(PBFontPitch))
        {
        }
    }

    /// <summary>
    /// Same enum as AlignmentList, so both lists hold the same entries, including the one
    /// ShortAlignmentList leaves out.
    /// </summary>
    public class HTextAlignList : EnumList
    {
        public HTextAlignList()
            : base(typeof(PBAlignment))
        {
        }
    }

    public class HTickMarksList : EnumList
    {
        public HTickMarksList()
            : base(typeof(PBHTickMarks))
        {
        }
    }

    public class InkCollectionModeList : EnumList
    {
        public InkCollectionModeList()
            : base(typeof(PBInkCollectionMode))
        {
        }
    }

    public class InkCompressionModeList : EnumList
    {
        public InkCompressionModeList()
            : base(typeof(PBInkCompressionMode))
        {
        }
    }
	
    public class InkModeList : EnumList
    {
        public InkModeList()
            : base(typeof(PBInkMode))
        {
        }
    }

    public class InkPenTipList : EnumList
    {
        public InkPenTipList()
            : base(typeof(PBInkPenTip))
        {
        }
    }

    public class InkPicEditModeList : EnumList
    {
        public InkPicEditModeList()
            : base(typeof(PBInkPicEditMode))
        {
        }
    }

    /// <summary>
    /// Reuses PBDisplaySizeMode, so its entries match DisplaySizeModeList.
    /// </summary>
    public class InkPicSizeModeList : EnumList
    {
        public InkPicSizeModeList()
            : base(typeof(PBDisplaySizeMode))
        {
        }
    }

    public class InkPicStatusList : EnumList
    {
        public InkPicStatusList()
            : base(typeof(PBInkPicStatus))
        {
        }
    }

    public class LineStyleList : EnumList
    {
        public LineStyleList()
            : base(typeof(PBLineStyle))
        {
        }
    }
	
    public class ListViewViewList : EnumList
    {
        public ListViewViewList()
            : base(typeof(PBListViewView))
        {
        }
    }

    public class MaskDataTypeList : EnumList
    {
        public MaskDataTypeList()
            : base(typeof(PBMaskDataType))
        {
        }
    }

    public class MonCalRepeatTypeList : EnumList
    {
        public MonCalRepeatTypeList()
            : base(typeof(PBMonCalRepeatType))
        {
        }
    }

    public class PBGRSortTypeList : EnumList
    {
        public PBGRSortTypeList()
            : base(typeof(PBGRSortType))
        {
        }
    }

    public class PBToolbarAlignmentList : EnumList
    {
        public PBToolbarAlignmentList()
            : base(typeof(PBToolbarAlignment))
        {
        }
    }

    /// <summary>
    /// String list built from PBPointer that renames two members and passes the rest through with
    /// '!' appended.
    /// </summary>
    public class PointerList : ObservableCollection<string>
    {
        public PointerList()
        {
            Array myArray = Enum.GetValues(typeof(PBPointer));
            foreach (Object value in myArray)
            {
                // Names are matched case-insensitively; "beam" becomes "IBeam!" and "help" becomes
                // "HelpPointer!", which are not the enum's own member names.
                if (value.ToString().ToLowerInvariant() == "beam")
                {
                    Add("IBeam!");
                }
                else if (value.ToString().ToLowerInvariant() == "help")
                {
                    Add("HelpPointer!");
                }
                else
                {
                    Add(value.ToString() + '!');
                }
            }
        }
    }

    public class RichTextToolbarActivationList : EnumList
    {
        public RichTextToolbarActivationList()
            : base(typeof(PBRichTextToolbarActivation))
        {
        }
    }

    /// <summary>
    /// Entries are skin names from SkinMgr.GetSkins, added without the '!' suffix.
    /// </summary>
    public class SkinsList : ObservableCollection<DropDownListBoxItem>
    {
        public SkinsList()
        {
            string[] skins = SkinMgr.GetSkins();
            foreach (string skin in skins)
            {
                // Null or empty names are skipped, so the list can be shorter than the returned
                // array.
                if (!String.IsNullOrEmpty(skin))
                {
                    base.Add(new DropDownListBoxItem(skin));
                }
            }
        }
    }

    public class TabPositionList : EnumList
    {
        public TabPositionList()
            : base(typeof(PBTabPosition))
        {
        }
    }

    public class TextCaseList : EnumList
    {
        public TextCaseList()
            : base(typeof(PBTextCase))
        {
        }
    }

    public class TimerKindList : EnumList
    {
        public TimerKindList()
            : base(typeof(PBTimerKind))
        {
        }
    }

    public class VTextAlignList : EnumList
    {
        public VTextAlignList()
            : base(typeof(PBVTextAlign))
        {
        }
    }

    public class VTickMarksList : EnumList
    {
        public VTickMarksList()
            : base(typeof(PBVTickMarks))
        {
        }
    }

    public class WeekDayList : EnumList
    {
        public WeekDayList()
            : base(typeof(PBWeekDay))
        {
        }
    }

    public class WindowOpenAnimationStyleList : EnumList
    {
        public WindowOpenAnimationStyleList()
            : base(typeof(PBWindowAnimationStyle))
        {
        }
    }

    /// <summary>
    /// Shares PBWindowAnimationStyle with the open-animation list, so the two lists hold the same
    /// entries.
    /// </summary>
    public class WindowCloseAnimationStyleList : EnumList
    {
        public WindowCloseAnimationStyleList()
            : base(typeof(PBWindowAnimationStyle))
        {
        }
    }

    public class WindowStateList : EnumList
    {
        public WindowStateList()
            : base(typeof(PBWindowState))
        {
        }
    }

    public class WindowTypeList : EnumList
    {
        public WindowTypeList()
            : base(typeof(PBWindowType))
        {
        }
    }
}
