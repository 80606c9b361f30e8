/*
 * Drop-down picture list of short alignment names, filled once in the constructor, with each name
 * paired to a picture whose name comes from AlignmentToPictureConverter. The constructor also
 * remembers the longest name. Each time the list opens its width is raised to fit that name as
 * measured in the control's font, and closing sets the width back to NaN.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Sybase.EvmeLin.LibraryManager.SystemFunctionHelpers;
using Sybase.EvmeLin.DesignerServices;
using Sybase.EvmeLin.UIServices.Interfaces;
using System.Windows.Interop;
using System.Windows.Markup;
using Sybase.EvmeLin.LibraryManager;
using System.Globalization;
using System.Drawing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for ShortAlignmentDDControl.xaml
    /// </summary>
    public partial class ShortAlignmentDDControl : DropDownPictureListBox
    {
        /// <summary>
        /// Longest item text, fixed after construction and measured again on every open to decide
        /// whether to widen.
        /// </summary>
        string sLargestItem = "";
        public ShortAlignmentDDControl()
        {
            this.InitializeComponent();

            // The converter always receives the en-US culture, whatever the user's settings are.
            CultureInfo culture = new CultureInfo("en-US");
            // fill the drop down
            ShortAlignmentList list = new ShortAlignmentList();
            foreach (string item in list)
            {
                AlignmentToPictureConverter converter = new AlignmentToPictureConverter();
                // Each "!" is replaced by a space and the result trimmed, so "Left!" reaches the
                // converter as "Left", while AddItem still receives the original item with its
                // "!".
                string alignment = item.Replace('!',' ').Trim();

                string picName = (string)converter.Convert(alignment, typeof(string), null, culture);
                // AddPicture returns the code that links the item added next to its picture.
                int result = AddPicture(picName);
                AddItem(item, result);
                //Get longest filename to see if we need to resize int sDropDownListbox width.
                if (item.Length > sLargestItem.Length)
                {
                    sLargestItem = item;
                }
            }
        }

        /// <summary>
        /// Drops the width assigned while opening by setting it to NaN, then lets the base class
        /// finish the close.
        /// </summary>
        protected override void OnDropDownClosed(EventArgs e)
        {
            this.Width = Double.NaN;
            base.OnDropDownClosed(e);
        }

        protected override void OnDropDownOpened(EventArgs e)
        {
            // set the width of the drop down box based on longest name.
            float fontSize = 0;
            try
            {
                // FontSize round-trips through its text form; if that parse throws, a size of 8 is
                // used instead.
                fontSize = (float)Single.Parse(this.FontSize.ToString());
            }
            catch (Exception)
            {
                fontSize = 8;
            }
            // A System.Drawing font is built because the Windows Forms TextRenderer measures with
            // it.
            System.Drawing.Font font = new System.Drawing.Font(this.FontFamily.ToString(), fontSize);
            try
            {
                System.Drawing.Size size = System.Windows.Forms.TextRenderer.MeasureText(sLargestItem, font);
                // Only ever widens: a longest item measuring 120 against an ActualWidth of 100
                // sets Width to 120, while a narrower one leaves Width untouched.
                if (size.Width > this.ActualWidth)
                {
                    this.Width = (double)size.Width;
                }
            }
            finally
            {
                // Runs even if measuring throws, so the font is always released.
                if (font != null)
                    font.Dispose();
            }
        }
    }
}
