/*
 * Draws a solid border inside the panel's client area, with its own width and color for each of
 * the four sides; the eight properties only hold values, and the paint override reads them each
 * time the panel paints.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Pribemex.EvmeLin.WinFormTools.Common.Control
{
    public class BorderPanel : Panel
    {
        /// <summary>
        /// A width of 0, the default, draws no edge on that side; setting these properties doesn't
        /// repaint, so a change shows at the next paint.
        /// </summary>
        [Category("Appearance"),
        DefaultValue(typeof(int), "0"),
        Browsable(true)]
        public int LeftWidth
        {
            get; set;
        }

        [Category("Appearance"),
        Browsable(true),
        DefaultValue(typeof(Color), "Transparent")]
        public Color LeftColor
        { get; set; }

        [Category("Appearance"),
        DefaultValue(typeof(int), "0"),
        Browsable(true)]
        public int RightWidth
        {
            get; set;
        }
        [Category("Appearance"),
        Browsable(true),
        DefaultValue(typeof(Color), "Transparent")]
        public Color RightColor
        { get; set; }

        [Category("Appearance"),
        Browsable(true),
        DefaultValue(typeof(int), "0")]
        public int TopWidth
        {
            get; set;
        }
        [Category("Appearance"),
         Browsable(true),
         DefaultValue(typeof(Color), "Transparent")]
        public Color TopColor
        { get; set; }

        [Category("Appearance"),
        Browsable(true),
        DefaultValue(typeof(int), "0")]
        public int ButtomWidth
        {
            get; set;
        }

        [Category("Appearance"),
         Browsable(true),
        DefaultValue(typeof(Color), "Transparent")]
        public Color ButtomColor
        { get; set; }


        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting runs first so the border is drawn over the panel's background.
            base.OnPaint(e);
            // DrawBorder takes the sides as left, top, right, bottom, not in declaration order, so
            // each color and width must stay beside its own side.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, LeftColor, LeftWidth, ButtonBorderStyle.Solid,//左边
            TopColor, TopWidth, ButtonBorderStyle.Solid,//上边
            RightColor, RightWidth, ButtonBorderStyle.Solid,//右边
            ButtomColor, ButtomWidth, ButtonBorderStyle.Solid);//底边
        }
    }
}
