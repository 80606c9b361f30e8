// Stand-in for the product's WPF control library (Sybase.EvmeLin.WPF.Controls): colour and picture helpers and the
// stock image list. The product's stock images are not here: the list is empty and an image asked for is blank.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Media;
using Sybase.EvmeLin.UIServices.Common;

namespace Sybase.EvmeLin.WPF.Controls
{
    /// <summary>Colour value (int) to WPF colour and back.</summary>
    public static partial class PBWPFColor
    {
        public static Color GetColor(int value)
        {
            ColorInfo info = ColorHelper.getColorInfoByPBValue(value);
            if (info != null)
                return info.color;
            return Color.FromRgb((byte)(value & 0xFF), (byte)((value >> 8) & 0xFF), (byte)((value >> 16) & 0xFF));
        }

        /// <summary>A WPF colour as a plain colour value, 0x00BBGGRR.</summary>
        public static int GetRGBValue(Color color)
        {
            return color.R | (color.G << 8) | (color.B << 16);
        }
    }

    /// <summary>Colour value (int) to its name: a named colour's name, else the number.</summary>
    public partial class PBWPFColorConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is int)
            {
                ColorInfo info = ColorHelper.getColorInfoByPBValue((int)value);
                return info != null ? info.colorName : ((int)value).ToString(culture);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    /// <summary>Stock picture key to the name shown in a picture list ("Name!").</summary>
    public partial class PBWPFPictureNameConverter : TypeConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null)
            {
                string name = value.ToString();
                return name.EndsWith("!") ? name : name + "!";
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    public partial class ImageID
    {
    }

    /// <summary>The stock images.</summary>
    public partial class ImageResource
    {
        private static readonly ImageResource instance = new ImageResource();
        private readonly Dictionary<string, ImageID> images = new Dictionary<string, ImageID>();

        public static ImageResource Instance
        {
            get { return instance; }
        }

        public Dictionary<string, ImageID> getImageList()
        {
            return images;
        }

        /// <summary>A blank 16x16 placeholder for any stock image name.</summary>
        public System.Drawing.Image GetImage(string name)
        {
            return new System.Drawing.Bitmap(16, 16);
        }
    }

    /// <summary>The window skins installed with the product: none here.</summary>
    public static partial class SkinMgr
    {
        public static string[] GetSkins()
        {
            return new string[0];
        }
    }
}
