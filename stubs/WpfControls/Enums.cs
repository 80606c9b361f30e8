// Stand-in for the product's WPF control library (Sybase.EvmeLin.WPF.Controls): the enumerated property types
// that the design-time editors list. Members: those the design-time code names, else a plain few of the domain's.
namespace Sybase.EvmeLin.WPF.Controls
{
    public enum PBAccessibleRole { Default, PushButton, CheckButton, RadioButton, Text, StaticText, List, Grouping }
    public enum PBAlignment { Left, Center, Right, Justify }
    public enum PBArrangeOpen { Original, Cascade, Layer }
    public enum PBArrangeTypes { Cascade, Layer, Tile, Icons }
    public enum PBBorderStyle { StyleBox, StyleLowered, StyleNone, StyleRaised, StyleShadowBox, StyleResize, StyleUnderline }
    public enum PBClipBoardFormat { Bitmap, Text, UnicodeText }
    public enum PBDateTimeFormat { Custom, LongDate, ShortDate, Time }
    public enum PBDirection { All, Down, Left, Right, Up }
    public enum PBDisplaySizeMode { Clip, Stretch, Center, Zoom }
    public enum PBFillPattern { Solid, Horizontal, Vertical, FDiagonal, BDiagonal, Square, Diamond }
    public enum PBFontCharSet { Ansi, Default, Symbol, Oem }
    public enum PBFontFamily { Any, Roman, Swiss, Modern, Script, Decorative }
    public enum PBFontPitch { Default, Fixed, Variable }
    public enum PBHTickMarks { Top, Bottom, Both, Neither }
    public enum PBVTickMarks { Left, Right, Both, Neither }
    public enum PBInkCollectionMode { InkOnly, GestureOnly, InkAndGesture }
    public enum PBInkCompressionMode { Default, Maximum, None }
    public enum PBInkMode { Disabled, InkOnly, InkAndGesture }
    public enum PBInkPenTip { Ball, Rectangle }
    public enum PBInkPicEditMode { Ink, Delete, Select }
    public enum PBInkPicStatus { Normal, Busy, Disabled }
    public enum PBLineStyle { Continuous, Dash, Dot, DashDot, DashDotDot, Transparent }
    public enum PBListViewView { LargeIcon, SmallIcon, List, Report }
    public enum PBMaskDataType { StringMask, NumericMask, DecimalMask, DateMask, TimeMask, DateTimeMask }
    public enum PBMonCalRepeatType { Once, DayOfMonth, Yearly }
    public enum PBGRSortType { Unsorted, Ascending, Descending }
    public enum PBToolbarAlignment { Top, Bottom, Left, Right, Floating }
    public enum PBPointer { Arrow, Beam, Cross, Help, Wait }
    public enum PBRichTextToolbarActivation { Never, OnEdit, Always }
    public enum PBTabPosition { Top, Bottom, Left, Right }
    public enum PBTextCase { AnyCase, Upper, Lower }
    public enum PBTimerKind { None, System, Standard }
    public enum PBVTextAlign { Top, Center, Bottom, MultiLine }
    public enum PBWeekDay { pbSunday, pbMonday, pbTuesday, pbWednesday, pbThursday, pbFriday, pbSaturday }
    public enum PBWindowAnimationStyle { None, Roll, Slide, Fade }
    public enum PBWindowState { Normal, Maximized, Minimized }
    public enum PBWindowType { Main, Child, Popup, Response, MDI, MdiWindow, MdiHelpWindow }
}
