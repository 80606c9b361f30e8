// Stand-in for the product's WPF control library (Sybase.EvmeLin.WPF.Controls): the members 010's designer
// features call on the controls (sizes in the IDE's units, colour values, title, tag, pointer) and the unit and
// colour helpers. Plain WPF properties; the unit scale is this stand-in's own (see PBUnit).
using System;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Sybase.EvmeLin.WPF.Controls
{
    public partial class OleControl : Control { }

    public partial class Window
    {
        public short PBHeight
        {
            get { return (short)PBUnit.YWPFPixelsToUnits((int)Height); }
            set { Height = PBUnit.YUnitsToWPFPixels(value); }
        }

        public short PBWidth
        {
            get { return (short)PBUnit.XWPFPixelsToUnits((int)Width); }
            set { Width = PBUnit.XUnitsToWPFPixels(value); }
        }

        public int BackColor
        {
            get { return PBWPFColor.GetRGBValue(((SolidColorBrush)Background).Color); }
            set { Background = new SolidColorBrush(PBWPFColor.GetColor(value)); }
        }

        public string PBTitle
        {
            get { return Title; }
            set { Title = value; }
        }

        public string PBTag
        {
            get { return Tag as string; }
            set { Tag = value; }
        }

        /// <summary>A stock pointer name such as "Arrow!" or "HourGlass!" (matched to WPF's Cursors by name).</summary>
        public string Pointer
        {
            get { return Cursor == null ? null : Cursor.ToString() + "!"; }
            set
            {
                PropertyInfo cursor = value == null ? null : typeof(Cursors).GetProperty(value.TrimEnd('!'),
                    BindingFlags.Public | BindingFlags.Static | BindingFlags.IgnoreCase);
                Cursor = cursor == null ? null : (Cursor)cursor.GetValue(null, null);
            }
        }
    }

    public partial class UserObject
    {
        public short PBHeight
        {
            get { return (short)PBUnit.YWPFPixelsToUnits((int)Height); }
            set { Height = PBUnit.YUnitsToWPFPixels(value); }
        }

        public short PBWidth
        {
            get { return (short)PBUnit.XWPFPixelsToUnits((int)Width); }
            set { Width = PBUnit.XUnitsToWPFPixels(value); }
        }
    }

    public partial class MDIClient
    {
        public int BackColor
        {
            get { return PBWPFColor.GetRGBValue(((SolidColorBrush)Background).Color); }
            set { Background = new SolidColorBrush(PBWPFColor.GetColor(value)); }
        }
    }

    /// <summary>The IDE's units against WPF pixels. This stand-in's scale: 4 units a pixel each way.</summary>
    public static partial class PBUnit
    {
        private const double UnitsPerPixel = 4.0;

        public static int XWPFPixelsToUnits(int pixels) { return (int)Math.Round(pixels * UnitsPerPixel); }
        public static int YWPFPixelsToUnits(int pixels) { return (int)Math.Round(pixels * UnitsPerPixel); }
        public static double XUnitsToWPFPixels(int units) { return units / UnitsPerPixel; }
        public static double YUnitsToWPFPixels(int units) { return units / UnitsPerPixel; }
    }

    public static partial class PBWPFColor
    {
        /// <summary>The colour value that stands for "transparent".</summary>
        public const int TransparentColor = 0x20000000;

        public static bool IsTransparentColor(int value)
        {
            return value == TransparentColor;
        }
    }
}
