/*
 * Fills a picture drop-down list with one item per PBFillPattern value, and widens the control
 * while the list is open so the longest item text fits. Each enum name gets a trailing '!' as its
 * item text. FillPatternToPictureConverter maps the name to a picture name, and the index
 * AddPicture returns links the item to that image.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.Windows.Markup;
using Microsoft.Windows.Design.PropertyEditing;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for FillPatternDDListControl.xaml
    /// </summary>
    public partial class FillPatternDDControl : DropDownPictureListBox
    {   
        /// <summary>
        /// Longest item text seen while loading; OnDropDownOpened measures it to size the open
        /// list.
        /// </summary>
        string sLargestItem = "";
        public FillPatternDDControl() 
        {
            InitializeComponent();
            //load enum values to dddw
            //populate Combo with enum values
            CultureInfo culture = new CultureInfo("en-US");
            Array values = Enum.GetValues(typeof(PBFillPattern));
            foreach (Object item in values)
            {
                FillPatternToPictureConverter p = new FillPatternToPictureConverter();
                string iString = item.ToString() + '!';
                // The converter gets the name without the '!', so Solid gives "fillsolid!"; names
                // it does not recognise give "blank!".
                string picture = (string)(p.Convert(item.ToString(), typeof(string), null, culture));
                int pictureIndex = this.AddPicture(picture);
                this.AddItem(iString, pictureIndex);            
                if (iString.Length > sLargestItem.Length)
                    sLargestItem = iString;
            }            
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            //reset to default width which is the value in XAML
            this.Width = double.NaN;
            base.OnDropDownClosed(e);
        }
        protected override void OnDropDownOpened(EventArgs e)
        {            
            float fontSize=0;
            // FontSize is a double; if it cannot be parsed as a float, size 8 is used.
            try {fontSize = float.Parse(this.FontSize.ToString()); }
            catch (Exception) { fontSize = 8; }
            System.Drawing.Font f = new System.Drawing.Font(this.FontFamily.ToString(), fontSize);
            
            try
            {
                System.Drawing.Size result = System.Windows.Forms.TextRenderer.MeasureText(sLargestItem, f);
                // The control only grows here: if the measured text fits within ActualWidth, Width
                // is left unchanged until the drop-down closes.
                if (result.Width > this.ActualWidth)
                {
                    this.Width = result.Width;
                }
            }
            finally
            {
                if (f != null) ((IDisposable)f).Dispose();
            }


        }
    }
}
