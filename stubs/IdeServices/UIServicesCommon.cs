// Stand-in for the IDE's services, namespace Sybase.EvmeLin.UIServices.Common: the IDE's colour tables and its
// custom-colour dialog. A colour value is an int: 0x00BBGGRR for plain colours, 0x04000000 + n for system colours.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Media;

namespace Sybase.EvmeLin.UIServices.Common
{
    public partial class ColorInfo
    {
        public ColorInfo(string colorName, int pbColorInt, Color color)
        {
            this.colorName = colorName;
            this.pbColorInt = pbColorInt;
            this.color = color;
        }

        public string colorName;
        public int pbColorInt;
        public Color color;
    }

    public static partial class PBColors
    {
        public const int SystemColorBase = 0x04000000;

        /// <summary>The Windows system colours, numbered from SystemColorBase.</summary>
        public static readonly List<ColorInfo> systemColors = new List<ColorInfo>();

        /// <summary>The named colours of WPF.</summary>
        public static readonly List<ColorInfo> mediaColors = new List<ColorInfo>();

        static PBColors()
        {
            int n = 0;
            // Type.GetProperties promises no order, so the number SystemColorBase + n that each
            // system colour gets follows whatever order reflection returns. Names lose "Color", so
            // ControlColor is listed as Control.
            foreach (PropertyInfo p in typeof(System.Windows.SystemColors).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                if (p.PropertyType == typeof(Color))
                    systemColors.Add(new ColorInfo(p.Name.Replace("Color", ""), SystemColorBase + n++, (Color)p.GetValue(null, null)));
            }
            foreach (PropertyInfo p in typeof(Colors).GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                Color c = (Color)p.GetValue(null, null);
                mediaColors.Add(new ColorInfo(p.Name, ToPBColor(c), c));
            }
        }

        public static int ToPBColor(Color c)
        {
            return c.R | (c.G << 8) | (c.B << 16);
        }
    }

    public static partial class ColorHelper
    {
        public static ColorInfo getColorInfoByName(string name)
        {
            foreach (ColorInfo info in AllColors())
            {
                if (string.Equals(info.colorName, name, StringComparison.OrdinalIgnoreCase))
                    return info;
            }
            return null;
        }

        public static ColorInfo getColorInfoByPBValue(int value)
        {
            foreach (ColorInfo info in AllColors())
            {
                if (info.pbColorInt == value)
                    return info;
            }
            return null;
        }

        private static IEnumerable<ColorInfo> AllColors()
        {
            foreach (ColorInfo info in PBColors.systemColors) yield return info;
            foreach (ColorInfo info in PBColors.mediaColors) yield return info;
            foreach (ColorInfo info in PBCustomColors.customColors) yield return info;
        }
    }

    /// <summary>The user's custom colours, chosen in the colour dialog.</summary>
    public partial class PBCustomColors
    {
        internal static readonly List<ColorInfo> customColors = new List<ColorInfo>();

        public ArrayList GetCustomColors()
        {
            return new ArrayList(customColors);
        }

        /// <summary>Shows the colour dialog; returns the chosen colour value, or -1 if cancelled.</summary>
        public int DoCustomColors()
        {
            using (System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog())
            {
                dialog.FullOpen = true;
                if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                    return -1;
                Color c = Color.FromRgb(dialog.Color.R, dialog.Color.G, dialog.Color.B);
                int value = PBColors.ToPBColor(c);
                // A colour equal to any listed one is not added again: picking pure red gives 255,
                // which Colors.Red already has, so the list stays as it was.
                if (ColorHelper.getColorInfoByPBValue(value) == null)
                    customColors.Add(new ColorInfo("Custom" + (customColors.Count + 1), value, c));
                return value;
            }
        }
    }
}
