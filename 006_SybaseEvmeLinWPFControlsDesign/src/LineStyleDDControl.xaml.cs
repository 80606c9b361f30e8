/*
 * Provides a drop-down of line styles in which each entry shows a picture and the style name
 * followed by "!". The constructor walks every PBLineStyle value and asks
 * LineStyleToPictureConverter for that style's picture name. It then registers the picture, and
 * then the item with the index the base control returned. When the list opens, it measures the
 * longest name with a GDI font and widens the control to fit; when the list closes, it hands the
 * width back to layout.
 */
using System;
using System.Text;
using System.Windows.Controls;
using System.Windows.Data;
using System.Globalization;
using PB = Sybase.EvmeLin.LibraryManager.SystemFunctionHelpers;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for LineStyleDDControl.xaml
    /// </summary>
    public partial class LineStyleDDControl : DropDownPictureListBox
    {
        /// <summary>
        /// Longest item text seen in the constructor; it is used only to size the open drop-down.
        /// </summary>
        string sLargestItem = "";
        public LineStyleDDControl()
        {
            InitializeComponent();
            CultureInfo invCulture = new System.Globalization.CultureInfo("en-US");
            Array style = Enum.GetValues(typeof(PBLineStyle));
            foreach (var item in style)
            {
                LineStyleToPictureConverter style2Pic = new LineStyleToPictureConverter();
                string linestyle = item.ToString() + '!';
                string pictureName = (string)style2Pic.Convert(item.ToString(), typeof(string), null, invCulture);
                // AddPicture must run before AddItem, because the item refers to the picture by
                // the returned index.
                int pictureIndex = base.AddPicture(pictureName);
                base.AddItem(linestyle, pictureIndex);
                if (linestyle.Length > sLargestItem.Length)
                {
                    sLargestItem = linestyle;
                }
            }
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            // NaN restores automatic width, undoing any widening done when the list opened.
            this.Width = double.NaN;
            base.OnDropDownClosed(e);
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            float fSize = 0;
            try
            {
                // The WPF font size goes through its string form, and if parsing fails the size
                // falls back to 8.
                fSize = float.Parse(this.FontSize.ToString());
            }
            catch (Exception)
            {
                fSize = 8;
            }

            System.Drawing.Font font = new System.Drawing.Font(this.FontFamily.ToString(), fSize);
            System.Drawing.Size palladioSize;
            try
            {
                // Measure the largest item, then dispose of the font
                palladioSize = System.Windows.Forms.TextRenderer.MeasureText(sLargestItem, font);
                // Width is only ever increased; a control already wider than the text keeps its
                // size.
                if (palladioSize.Width > this.ActualWidth)
                {
                    this.Width = palladioSize.Width;
                }
            }
            finally
            {
                if (font != null)
                {
                    font.Dispose();
                }
            }
        }
    }//end of class

    public class LineStyleToPictureConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Anything unrecognized, including null, maps to "blank!".
            string retVal = "blank!";
            if (value != null)
            {
                string sValue = value.ToString().ToLowerInvariant().Trim();
                // Stripping the trailing "!" lets both "Dash" and the item text "Dash!" map to
                // "linedash!".
                sValue = sValue.TrimEnd(new char[] { '!' });

                if (sValue == "continuous")
                {
                    retVal = "linecontinuous!";
                }
                else if (sValue == "dash")
                {
                    retVal = "linedash!";
                }
                else if (sValue == "dot")
                {
                    retVal = "linedot!";
                }
                else if (sValue == "dashdot")
                {
                    retVal = "linedashdot!";
                }
                else if (sValue == "dashdotdot")
                {
                    retVal = "linedashdotdot!";
                }
                else if (sValue == "transparent")
                {
                    retVal = "linetransparent!";
                }
            }

            return retVal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                string val = value.ToString();
            }
            return null;
        }
        #endregion
    }
}
