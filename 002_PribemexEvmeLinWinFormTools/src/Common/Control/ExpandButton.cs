/*
 * Draws a round, owner-painted toggle button: a gradient-filled circle, a border ring, and a
 * chevron that points down when unchecked and up when checked, with the caption drawn to the right
 * of the circle. Mouse clicks and the Return or Space key flip a private checked flag, which is
 * exposed as IsChecked and written back through any data binding on "IsChecked". Mouse enter and
 * leave, and left-button down and up, set flags that OnPaint reads to choose the highlight layer.
 * Each paint first recomputes the shared circle rectangle from the control height, because the
 * fill, border and highlight all draw from that one field.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace Pribemex.EvmeLin.WinFormTools.Common.Control
{
    public class ExpandButton : Button
    {

        /// <summary>
        /// The caption is kept on one line, without padding, and is cut with an ellipsis when it
        /// does not fit.
        /// </summary>
        private const System.Windows.Forms.TextFormatFlags _defaultFlags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine | TextFormatFlags.NoPadding;
        #region 属性区域
        /// <summary>
        /// Set by OnMouseEnter and cleared by OnMouseLeave; OnPaint draws the highlight layer only
        /// while this is true.
        /// </summary>
        private bool mouseEnter;
        /// <summary>
        /// True between a left-button down and the matching up; while it is set, DrawHighLight
        /// paints the button's own gradient instead of the translucent blue tint.
        /// </summary>
        private bool buttonPressed;
        /// <summary>
        /// The checked state behind IsChecked; it is toggled by a mouse click and by Return or
        /// Space, and it decides whether DrawStateIcon draws ^ or V.
        /// </summary>
        private bool buttonClicked;
        public bool IsChecked
        {
            get { return buttonClicked; }
            // The setter does not call Invalidate, so a change made in code appears only at the
            // next repaint.
            set { this.buttonClicked = value; }
        }
        
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(1)]
        public int DistanceToBorder { get; set; }      //边界到椭圆的距离

        /// <summary>
        /// Used as the end color of the body gradient in OnPaint, and in DrawHighLight while the
        /// button is pressed.
        /// </summary>
        [DefaultValue(typeof(Color), "DodgerBlue")]
        [Browsable(true)]
        [Description("按钮主体渐变起始颜色")]
        [Category("Appearance")]
        public Color ButtonCenterColorEnd { get; set; }

        [DefaultValue(typeof(Color), "CornflowerBlue")]
        [Browsable(true)]
        [Category("Appearance")]
        [Description("按钮主体渐变终点颜色")]
        public Color ButtonCenterColorStart { get; set; }

        /// <summary>
        /// Passed as the LinearGradientBrush angle, in degrees clockwise from the x-axis, so the
        /// default of 90 runs the gradient from top to bottom.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DefaultValue(90)]
        [Description("按钮主体颜色渐变方向，X轴顺时针开始")]
        public int GradientAngle { get; set; }

        [DefaultValue(typeof(bool), "true")]
        [Category("Appearance")]
        [Browsable(true)]
        [Description("是否显示中间标志")]
        public bool IsShowIcon { get; set; }


        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        [Description("按钮中间标志填充色")]
        public Color IconColor { get; set; }

        [Description("按钮边框大小")]
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(1)]
        public int BorderWidth { get; set; }

        [Description("按钮边框颜色")]
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Black")]
        public Color BorderColor { get; set; }

        [Browsable(true)]
        [Description("设置边框透明度：0-255")]
        [Category("Appearance")]
        [DefaultValue(200)]
        public int BorderTransparent { get; set; }

        [Category("Appearance")]
        [Description("按钮获得焦点后的边框颜色")]
        [DefaultValue(typeof(Color), "Orange")]
        [Browsable(true)]
        public Color FocusBorderColor { get; set; }

        #endregion

        /// <summary>
        /// Bounds of the circle, rewritten by myResize on every paint and read by the fill, the
        /// normal border and the highlight.
        /// </summary>
        private RectangleF rect = new RectangleF();

        public ExpandButton()
        {
            //设置双缓存,支持窗口透明画布支持 ，解决控件闪动
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);

            // 按钮的大小
            this.Height = this.Width = 80;
            this.DistanceToBorder = 1;   //距离为1像素
            this.ButtonCenterColorStart = Color.White;
            this.ButtonCenterColorEnd = Color.White;
            this.BorderColor = Color.Black;       //边框颜色黑色
            this.FocusBorderColor = Color.Orange;    //按钮获得焦点后的边框颜色
            this.IconColor = Color.Black;       //按钮中间标志的颜色
            this.BorderWidth = 1;
            this.BorderTransparent = 200;
            this.GradientAngle = 90;
            this.mouseEnter = false;
            this.buttonPressed = false;
            this.buttonClicked = false;
            this.IsShowIcon = true;
        }

        /// <summary>
        /// The layers are drawn in a fixed order (background, fill, border, optional highlight,
        /// chevron, caption, focus cue), and each layer covers the ones drawn before it.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pevent)
        {
            // Only the background is painted, not base.OnPaint, so the standard button face never
            // appears under the custom drawing.
            base.OnPaintBackground(pevent);
            Graphics g = pevent.Graphics;
            g.CompositingMode = CompositingMode.SourceOver;
            g.InterpolationMode = InterpolationMode.HighQualityBicubic;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.CompositingQuality = CompositingQuality.HighQuality;

            //填充椭圆
            myResize();
            using (LinearGradientBrush brush = new LinearGradientBrush
                (rect, this.ButtonCenterColorStart, this.ButtonCenterColorEnd, this.GradientAngle))
                PaintShape(g, brush, rect);

            //绘画边
            DrawBorder(g);

            ////当鼠标经过时，给button加高光
            if (mouseEnter == true)
            {
                // The highlight goes over the fill and the border, and the chevron is drawn after
                // it so that it stays visible.
                DrawHighLight(g);
                DrawStateIcon(g);
            }
            else
            {
                DrawStateIcon(g);
            }

            // Only the point type comes from the clip rectangle; both coordinates are overwritten.
            // For Height 80 the caption starts at (85, 5), so it shows only when Width is larger
            // than Height.
            Point p = pevent.ClipRectangle.Location;
            p.X = this.Height + 5;
            p.Y = 5;
            
            TextRenderer.DrawText(g, this.Text, this.Font, p, this.ForeColor, this.BackColor, _defaultFlags);
            // The focus cue is a dotted box around the caption, sized by MeasureString plus 2
            // pixels of width.
            if (this.Focused)
            {
                SizeF size = g.MeasureString(this.Text, this.Font);
                size.Width += 2.0F;
                Pen pen = new Pen(Color.Black, 1.0F);
                pen.DashStyle = DashStyle.Custom;
                // Dashes and gaps of 1.5 units each, scaled by the 1-pixel pen width.
                pen.DashPattern = new float[]{1.5F,1.5F};
                g.DrawRectangle(pen, new Rectangle(p, size.ToSize()));
                pen.Dispose();
            }
        }

        /// <summary>
        /// Each click toggles the state, and WriteValue pushes the new IsChecked value to the bound
        /// data source right away.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            this.buttonClicked = !this.buttonClicked;
            Binding binding = this.DataBindings["IsChecked"];
            if (binding != null)
                binding.WriteValue();
        }

        /// <summary>
        /// Only the left button clears the pressed flag, and this is the mouse path that calls
        /// Invalidate.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            //左键抬起，按钮弹起
            if (e.Button != MouseButtons.Left)
                return;
            this.buttonPressed = false;
            this.Invalidate();
        }
        /// <summary>
        /// Return and Space toggle the state the same way a click does; IsInputKey is set so the
        /// key is handled as input, and the control repaints itself here because no mouse event
        /// follows.
        /// </summary>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
            {
                this.buttonClicked = !this.buttonClicked;
                Binding binding = this.DataBindings["IsChecked"];
                if (binding != null)
                    binding.WriteValue();
                e.IsInputKey = true;
                this.Invalidate();
            }
            base.OnPreviewKeyDown(e);
        }
        /// <summary>
        /// Only the left button sets the pressed flag, and no repaint is requested here.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            //左键按下第一次时，按钮按下
            if (e.Button != MouseButtons.Left)
                return;

            buttonPressed = true;
        }

        /// <summary>
        /// Only records the hover state; the highlight shows at whatever repaint comes next.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            if (mouseEnter == false)
                mouseEnter = true;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (mouseEnter == true)
                mouseEnter = false;
        }

        //根据t显示按钮的状态
        private void DrawStateIcon(Graphics g)
        {
            if (this.IsShowIcon == true)
            {
                if (buttonClicked == true)
                {
                    //draw a ^

                    GraphicsPath polyPath = new GraphicsPath();

                    // Insets scale with the DPI: at 96 DPI, distance is 6 and x is 9; at 144 DPI,
                    // they are 9 and 13 (13.5 truncated).
                    int distance = (int)(6f * g.DpiX / 96f);
                    int x = (int)(9f * g.DpiX / 96f);
                    // Both sizes come from Height, so the chevron fits inside the circle; for
                    // Height 80 at 96 DPI, w is 68 and h is 62.
                    int w = this.Height - 2 * distance;
                    int h = this.Height - 2 * x;

                    // For Height 80 at 96 DPI, the ^ runs through (6,70), (40,8) and (74,70).
                    Point[] linePoints = {
                                                  new Point(distance, h + distance + 2),
                                                  new Point(w / 2 + distance, x - 1),
                                                  new Point(w + distance, h + distance + 2)
                                              };

                    using (SolidBrush solidBrushIt = new SolidBrush(this.IconColor))
                    using (Pen iconPen = new Pen(solidBrushIt, 2F))
                        g.DrawLines(iconPen, linePoints);
                    polyPath.Dispose();

                }
                else
                {
                    //draw a V
                    GraphicsPath polyPath = new GraphicsPath();

                    int distance = (int)(6f * g.DpiX / 96f);
                    int x = (int)(9f * g.DpiX / 96f);
                    int w = this.Height - 2 * distance;
                    int h = this.Height - 2 * x;

                    // For Height 80 at 96 DPI, the V runs through (6,9), (40,71) and (74,9).
                    Point[] linePoints = {
                                                  new Point(distance, x),
                                                  new Point(w / 2 + distance, h +x),
                                                  new Point(w + distance, x)
                                              };

                    using (SolidBrush solidBrushIt = new SolidBrush(this.IconColor))
                    using (Pen iconPen = new Pen(solidBrushIt, 2F))
                        g.DrawLines(iconPen, linePoints);
                    polyPath.Dispose();
                }
            }
        }

        /// <summary>
        /// The circle is inset 2 pixels on each side, with a diameter of Height - 4. Width is
        /// ignored, so the circle stays square at the left even when the control is widened to hold
        /// the caption.
        /// </summary>
        protected void myResize()
        {
            int leftUpX = 2;      //左上角的顶点
            int leftUpY = 2;     //左上角的顶点
            int w = this.Height - 4;      //直径
            rect = new RectangleF(leftUpX, leftUpY, w, w);
        }

        /// <summary>
        /// The focus ring is pulled 1 pixel further in than rect; for Height 80 it is (3, 3, 74,
        /// 74), and DrawBorder strokes it with a 2-pixel pen.
        /// </summary>
        protected RectangleF myResizeFocused()
        {
            int leftUpX = 3;      //左上角的顶点
            int leftUpY = 3;     //左上角的顶点
            int w = this.Height - 6;      //直径
            return new RectangleF(leftUpX, leftUpY, w, w);
        }

        /// <summary>
        /// While pressed, the circle is filled again with the button's own gradient. Otherwise a
        /// uniform tint is laid over it, made from light blue (205, 232, 255) at alpha 80 for both
        /// gradient ends.
        /// </summary>
        protected virtual void DrawHighLight(Graphics g)
        {
            RectangleF tempRect = rect;
            Brush brush = System.Drawing.Brushes.DodgerBlue;
            if (buttonPressed == true)
            {
                brush = new LinearGradientBrush(rect, this.ButtonCenterColorStart, this.ButtonCenterColorEnd, this.GradientAngle);
            }
            else
            {
                Color highLightColor = Color.FromArgb(205, 232, 255);
                brush = new LinearGradientBrush
    (rect,
     Color.FromArgb(80, highLightColor),
     Color.FromArgb(80, highLightColor), 
     this.GradientAngle);
            }
            this.PaintShape(g, brush, tempRect);
            // Both branches replace the initial brush with a new LinearGradientBrush, so the brush
            // disposed here is always one created in this call.
            brush.Dispose();
        }

        /// <summary>
        /// When focused, the ring uses FocusBorderColor at 2 pixels on the smaller focus rectangle;
        /// otherwise it uses BorderColor and BorderWidth on rect.
        /// </summary>
        protected virtual void DrawBorder(Graphics g)
        {
            Pen borderPen = new Pen(this.BorderColor);
            if (this.Focused)
            {
                RectangleF focusedRect = myResizeFocused();
                borderPen.Color = this.FocusBorderColor;
                borderPen.Width = 2.0F;
                PaintShape(g, borderPen, focusedRect);
            }
            else
            {
                borderPen.Width = this.BorderWidth;
                PaintShape(g, borderPen, rect);
            }
            borderPen.Dispose();
        }

        /// <summary>
        /// Fills a circle 2 pixels smaller than rect on each side with translucent white (alpha
        /// 60), while the brush gradient stays laid out over the full rect.
        /// </summary>
        protected virtual void DrawPressState(Graphics g)
        {
            RectangleF tempRect = rect;
            tempRect.Inflate(-2, -2);
            Brush brush = new LinearGradientBrush(rect,
                                             System.Drawing.Color.FromArgb(60, System.Drawing.Color.White),
                                             System.Drawing.Color.FromArgb(60, System.Drawing.Color.White),
                                             this.GradientAngle);
            PaintShape(g, brush, tempRect);
        }

        /// <summary>
        /// The fill, border and highlight all go through these two overloads, so overriding both
        /// changes the shape of all three; the chevron is drawn separately.
        /// </summary>
        protected virtual void PaintShape(Graphics g, Pen pen, RectangleF rect)
        {
            g.DrawEllipse(pen, rect);
        }

        protected virtual void PaintShape(Graphics g, Brush brush, RectangleF rect)
        {
            g.FillEllipse(brush, rect);
        }
    }
}
