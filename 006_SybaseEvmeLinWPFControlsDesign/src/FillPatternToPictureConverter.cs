/*
 * Maps a fill pattern name to the picture name shown for it in a drop-down. Matching ignores case,
 * surrounding spaces and trailing '!' characters, so "Solid!", " solid" and "SOLID" all give
 * "fillsolid!". Null, or any name other than the seven listed, yields "blank!".
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Markup;
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public class FillPatternToPictureConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string picture = "blank!";
            if (value != null)
            {
                string sValue = value.ToString().ToLowerInvariant().Trim();
                // TrimEnd removes every trailing '!', so "Square!!" also matches and gives
                // "fillsquare!".
                sValue = sValue.TrimEnd('!'); //dddw value will have !
                if (sValue == "solid")
                    { picture = "fillsolid!"; }
                 else if (sValue == "horizontal")
                    { picture = "fillhorizontal!"; }
                 else if (sValue == "vertical")                    
                    { picture = "fillvertical!"; }
                 else if (sValue == "fdiagonal")                    
                    { picture = "fillfdiagonal!"; }
                 else if (sValue == "bdiagonal")                    
                    { picture = "fillbdiagonal!"; }
                 else if (sValue == "square")                    
                    { picture = "fillsquare!"; }
                else if (sValue == "diamond")                    
                    { picture = "filldiamond!"; }
            }
            return picture;
        }
        public object ConvertBack(object value, Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                string convertedValue = value.ToString();
            }
            return null;
        }
    }
}
