/*
 * Binding converters between enum-backed property values and the names shown in editors, where
 * shown names carry a trailing "!". The generic EnumConverter appends that "!" on the way out and,
 * on the way back, strips it and matches the remaining name against the members of the enum type
 * its subclass fixes in the constructor. Most of the other classes are one-line subclasses that
 * only choose that enum type, and several enum types are shared by two converters.
 * EraserModeConverter and MaskDataTypeConverter do not use EnumConverter and map their values
 * through fixed string pairs instead.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Data;
using System.Windows.Media;
using Sybase.DataWindow.Shared;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    //*****Convert enum types to strings*****
    public class EnumConverter : IValueConverter
    {
        #region Instance Variables
        /// <summary>
        /// Enum type whose member names ConvertBack compares against; it must be an enum type,
        /// since Enum.GetValues throws ArgumentException for any other type.
        /// </summary>
        public Type _type;
        #endregion // Instance Variables

        #region Constructors
        public EnumConverter(Type type)
        {
            _type = type;
        }
        #endregion // Constructors

        #region IValueConverter Members
        /// <summary>
        /// Works on the value's ToString text: the member Left becomes "Left!", while text already
        /// ending in "!" is returned as it is. A null value or empty text gives null.
        /// </summary>
        public object Convert( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if (value != null)
            {
                string sResult = value.ToString();
                if (sResult.Length > 0)
                {
                    if (!sResult.EndsWith("!"))
                    {
                        sResult = sResult + "!";
                    }
                    return sResult;
                }
            }
            return null;
        }

        /// <summary>
        /// Turns shown text back into a member of the enum type by cleaning the text and comparing
        /// it with each member's name; the first equal name wins and its enum value is returned.
        /// </summary>
        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if (value != null)
            {
                // Each pass trims trailing '!' first and whitespace second, so "Center !" becomes
                // "Center"; for an enum with no members the loop never runs and the text comes
                // back untrimmed.
                string sIn = value.ToString();
                Array theValues = Enum.GetValues(_type);
                foreach (object item in theValues)
                {
                    //trim '!'
                    sIn = sIn.TrimEnd(new char[] { '!' });
                    // trim white space
                    sIn = sIn.Trim();
                    // Names come from ToString and are compared with ordinal, case-sensitive
                    // equality, so "center" does not match a member named Center.
                    string sItem = item.ToString();
                    if (sIn.Equals(sItem))
                           return item;
                }
                // No member matched: the cleaned text is returned as a string rather than as an
                // enum value.
                return sIn;
                
            }
            // A null value yields the boxed integer 0, not a member of the enum type.
            return 0;
        }
        #endregion // IValueConverter Members
    }

    //****Convert String to specific Enum Type****
    public class AccessibleRoleConverter : EnumConverter
    {
        /// <summary>
        /// Each EnumConverter subclass below only fixes the enum type used by ConvertBack; Convert
        /// behaves identically for all of them.
        /// </summary>
        public AccessibleRoleConverter() : base(typeof(PBAccessibleRole)) { } 
    }
    public class AlignmentConverter : EnumConverter
    {
        public AlignmentConverter() : base(typeof(PBAlignment)) { } 
    }
    public class ArrangeOpenConverter : EnumConverter
    {
        public ArrangeOpenConverter() : base(typeof(PBArrangeOpen)) { } 
    }
    public class ArrangeTypeConverter : EnumConverter
    {
        public ArrangeTypeConverter() : base(typeof(PBArrangeTypes)) { } 
    }
    public class BorderStyleConverter : EnumConverter
    {
        public BorderStyleConverter() : base(typeof(PBBorderStyle)) { }
    }
    public class ClipBoardFormatConverter : EnumConverter
    {
        public ClipBoardFormatConverter() : base(typeof(PBClipBoardFormat)) { } 
    }
    public class DateTimeFormatConverter : EnumConverter
    {
        public DateTimeFormatConverter() : base(typeof(PBDateTimeFormat)) { } 
    }
    public class DirectionConverter : EnumConverter
    {
        public DirectionConverter() : base(typeof(PBDirection)) { } 
    }
    public class DisplaySizeModeConverter : EnumConverter
    {
        public DisplaySizeModeConverter() : base(typeof(PBDisplaySizeMode)) { } 
    }
    public class EraserModeConverter : IValueConverter
    {
        /// <summary>
        /// Casts the value to string directly, so a non-null value of any other type throws
        /// InvalidCastException. "0" becomes "StrokeErase (0)" and "1" becomes "PointErase (1)";
        /// any other text, and null, passes through unchanged.
        /// </summary>
        public Object Convert( Object value, Type targetType, Object parameter, System.Globalization.CultureInfo culture )
        {
            if (value != null)
            {
                string sIn = (String)value;
                if (sIn.Equals("0"))
                    return "StrokeErase (0)";
                if (sIn.Equals("1"))
                    return "PointErase (1)";
            }
            return value;
        }

        /// <summary>
        /// Reverses the two labels into short values, so "PointErase (1)" returns (short)1 rather
        /// than the text "1"; any other text comes back unchanged as a string, and a non-string
        /// value throws on the cast.
        /// </summary>
        public object ConvertBack( object value, Type targetType, object parameter, System.Globalization.CultureInfo culture )
        {
            if (value != null)
            {
                string sIn = (String)value;
                if (sIn.Equals("StrokeErase (0)"))
                    return (short) 0;
                if (sIn.Equals("PointErase (1)"))
                    return (short) 1;
            }
            return value;
        }
    }
    public class FillPatternConverter : EnumConverter
    {
        public FillPatternConverter() : base(typeof(PBFillPattern)) { } 
    }
    public class FlowDirectionConverter : EnumConverter
    {
        /// <summary>
        /// Binds FlowDirection, the one enum here without the PB prefix, so its member names are
        /// the ones offered back.
        /// </summary>
        public FlowDirectionConverter() : base(typeof(FlowDirection)) { } 
    }
    public class FontCharsetConverter : EnumConverter
    {
        public FontCharsetConverter() : base(typeof(PBFontCharSet)) { } 
    }
    public class FontFamilyConverter : EnumConverter
    {
        public FontFamilyConverter() : base(typeof(PBFontFamily)) { } 
    }
    public class FontPitchConverter : EnumConverter
    {
        public FontPitchConverter() : base(typeof(PBFontPitch)) { } 
    }
    public class HTextAlignConverter : EnumConverter
    {
        /// <summary>
        /// Shares PBAlignment with AlignmentConverter, so both accept exactly the same names back.
        /// </summary>
        public HTextAlignConverter() : base(typeof(PBAlignment)) { } 
    }
    public class HTickMarksConverter : EnumConverter
    {
        public HTickMarksConverter() : base(typeof(PBHTickMarks)) { } 
    }
    public class InkCollectionModeConverter : EnumConverter
    {
        public InkCollectionModeConverter() : base(typeof(PBInkCollectionMode)) { } 
    }
    public class InkCompressionModeConverter : EnumConverter
    {
        public InkCompressionModeConverter() : base(typeof(PBInkCompressionMode)) { } 
    }
    public class InkModeConverter : EnumConverter
    {
        public InkModeConverter() : base(typeof(PBInkMode)) { } 
    }
    public class InkPenTipConverter : EnumConverter
    {
        public InkPenTipConverter() : base(typeof(PBInkPenTip)) { } 
    }
    public class InkPicEditModeConverter : EnumConverter
    {
        public InkPicEditModeConverter() : base(typeof(PBInkPicEditMode)) { } 
    }
    public class InkPicSizeModeConverter : EnumConverter
    {
        /// <summary>
        /// Uses PBDisplaySizeMode, the same enum type as DisplaySizeModeConverter.
        /// </summary>
        public InkPicSizeModeConverter() : base(typeof(PBDisplaySizeMode)) { } 
    }
    public class InkPicStatusConverter : EnumConverter
    {
        public InkPicStatusConverter() : base(typeof(PBInkPicStatus)) { }   
    }
    public class LineStyleConverter : EnumConverter
    {
        public LineStyleConverter() : base(typeof(PBLineStyle)) { } 
    }
    public class ListViewViewConverter : EnumConverter
    {
        public ListViewViewConverter() : base(typeof(PBListViewView)) { } 
    }
    public class MaskDataTypeConverter : IValueConverter
    {
        public MaskDataTypeConverter() { }

        /// <summary>
        /// Compares the value's text with MaskDataType member names: DateTime gives "DateMask!" and
        /// TimeOfDay gives "TimeMask!". Text matching none of the six names falls back to
        /// "NumericMask!", and null gives null.
        /// </summary>
        public object Convert( object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture )
        {
              
            if (value != null)
            {
                string sIn = value.ToString();
                if (sIn == MaskDataType.String.ToString())
                {
                    return "StringMask!";
                }
                else if (sIn == MaskDataType.Numeric.ToString())
                {
                    return "NumericMask!";
                }
                else if (sIn == MaskDataType.DateTime.ToString())
                {
                    return "DateMask!";
                }
                else if (sIn == MaskDataType.TimeOfDay.ToString())
                {
                    return "TimeMask!";
                }
                else if (sIn == MaskDataType.DateTimeAbstractClass.ToString())
                {
                    return "DateTimeMask!";
                }
                else if (sIn == MaskDataType.Decimal.ToString())
                {
                    return "DecimalMask!";
                }
                else
                    return "NumericMask!";
            }
            return null;

        }
        /// <summary>
        /// Inverse of Convert for the six labels, so "DateMask!" returns MaskDataType.DateTime;
        /// unrecognised text falls back to MaskDataType.String, unlike Convert, whose fallback
        /// label is "NumericMask!". Null gives null.
        /// </summary>
        public object ConvertBack( object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture )
        {
            if (value != null)
                switch (value.ToString())
                {
                    case "StringMask!":
                        return MaskDataType.String;
                    case "NumericMask!":
                        return MaskDataType.Numeric;
                    case "DateMask!":
                        return MaskDataType.DateTime;
                    case "TimeMask!":
                        return MaskDataType.TimeOfDay;
                    case "DateTimeMask!":
                        return MaskDataType.DateTimeAbstractClass;
                    case "DecimalMask!":
                        return MaskDataType.Decimal;
                    default:
                        return MaskDataType.String;
                }
            return null;
        }

    }
    public class MonCalRepeatTypeConverter : EnumConverter
    {
        public MonCalRepeatTypeConverter() : base(typeof(PBMonCalRepeatType)) { } 
    }
    public class PBToolbarAlignmentConverter : EnumConverter
    {
        public PBToolbarAlignmentConverter() : base(typeof(PBToolbarAlignment)) { } 
    }
    public class PBGRSortTypeConverter : EnumConverter
    {
        public PBGRSortTypeConverter() : base(typeof(PBGRSortType)) { } 
    }
    public class PointerConverter : EnumConverter
    {
        public PointerConverter() : base(typeof(PBPointer)) { } 
    }
    public class RichTextToolbarActivationConverter : EnumConverter
    {
        public RichTextToolbarActivationConverter() : base(typeof(PBRichTextToolbarActivation)) { } 
    }
    public class TabPositionConverter : EnumConverter
    {
        public TabPositionConverter() : base(typeof(PBTabPosition)) { } 
    }
    public class TextCaseConverter : EnumConverter
    {
        public TextCaseConverter() : base(typeof(PBTextCase)) { } 
    }
    public class TimerKindConverter : EnumConverter
    {
        public TimerKindConverter() : base(typeof(PBTimerKind)) { } 
    }
    public class VTextAlignConverter : EnumConverter
    {
        public VTextAlignConverter() : base(typeof(PBVTextAlign)) { } 
    }
    public class VTickMarksConverter : EnumConverter
    {
        public VTickMarksConverter() : base(typeof(PBVTickMarks)) { } 
    }
    public class WeekDayConverter : EnumConverter
    {
        public WeekDayConverter() : base(typeof(PBWeekDay)) { } 
    }
    public class WindowOpenAnimationStyleConverter : EnumConverter
    {
        /// <summary>
        /// The open and close animation converters share PBWindowAnimationStyle, so both offer the
        /// same member names.
        /// </summary>
        public WindowOpenAnimationStyleConverter() : base(typeof(PBWindowAnimationStyle)) { } 
    }
    public class WindowCloseAnimationStyleConverter : EnumConverter
    {
        public WindowCloseAnimationStyleConverter() : base(typeof(PBWindowAnimationStyle)) { } 
    }
    public class WindowStateConverter : EnumConverter
    {
        public WindowStateConverter() : base(typeof(PBWindowState)) { } 
    }
    public class WindowTypeConverter : EnumConverter
    {
        public WindowTypeConverter() : base(typeof(PBWindowType)) { } 
    }
}
