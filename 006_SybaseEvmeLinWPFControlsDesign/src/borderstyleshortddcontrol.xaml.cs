/*
 * Drop-down picture list that offers two border styles, lowered and raised, each shown with the
 * picture name BorderStyleToPictureConverter gives for it. When the list opens, the control widens
 * to fit the longest item text as measured with its font; when it closes, the width goes back to
 * automatic sizing.
 */
using System;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Forms;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for borderstyleshortddcontrol.xaml
    /// </summary>
    public partial class BorderStyleShortDDControl : DropDownPictureListBox
    {
        /// <summary>
        /// Text measured to find the width needed; "StyleLowered!" is the longer of the two item
        /// names.
        /// </summary>
        private string sLargestItem = "";
        public BorderStyleShortDDControl()
        {
            InitializeComponent();
            new PBWPFPictureNameConverter();
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("en-US");
            BorderStyleToPictureConverter cv = new BorderStyleToPictureConverter();
            // The converter gives "border3dlowered!" here and "border3draised!" below; the int
            // returned by AddPicture is passed to AddItem with the item text.
            string name = (string)cv.Convert("stylelowered", typeof(string), null, culture);
            int pind = AddPicture((string)name);
            string str = "StyleLowered!";
            AddItem(str, pind);
            sLargestItem = str;
            name = (string)cv.Convert("styleraised", typeof(string), null, culture);
            pind = AddPicture((string)name);
            AddItem("StyleRaised!", pind);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            // NaN restores automatic width after any widening done in OnDropDownOpened.
            this.Width = System.Double.NaN;
            base.OnDropDownClosed(e);
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            float fontSize = 0;
            try
            {
                // The WPF FontSize is parsed into a float for a System.Drawing font, and 8 is used
                // if parsing fails.
                fontSize = float.Parse(this.FontSize.ToString());
                
            }
            catch (Exception)
            {
                fontSize = 8.0f;
            }
            System.Drawing.Font fnt = new System.Drawing.Font(this.FontFamily.ToString(), fontSize);

            try
            {
                // Width only grows: text narrower than ActualWidth leaves it untouched. The font
                // is disposed in finally even if measuring throws.
                System.Drawing.Size sz = TextRenderer.MeasureText(sLargestItem, fnt);
                if (sz.Width > this.ActualWidth)
                {
                    this.Width = sz.Width;
                }
            }
            finally
            {
                if (fnt != null)
                    fnt.Dispose();
            }
        }
    }
}
