/*
 * Shows the members that could not be imported in a dialog. The constructor takes a list of
 * prepared tree nodes and adds those node objects directly to the tree view. It then sets the
 * title and tip text from DotNetGeneratorLang and limits the window height to the screen's working
 * area. When the form closes, its tree is emptied, which detaches the nodes it was given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pribemex.EvmeLin.WinFormTools.Common.User;
using Pribemex.EvmeLin.WinFormTools.Common.Control;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    public class DotNetErrorContextView : Form
    {
        private List<TreeNode> _treeModelList;

        private IContainer components = null;
        private Panel panel1;
        private ImageList imgListSelect;
        private TableLayoutPanel tableLayoutPanel1;
        private NewTreeView tvErrorPreview;
        private Label lblTip;

        public DotNetErrorContextView(List<TreeNode> treeModelList)
        {
            // InitializeComponent must run first, because every later step uses the controls and
            // the image list it creates.
            InitializeComponent();
            tvErrorPreview.ImageList = this.imgListSelect;
            // The designer sets HideSelection to false; setting it to true here hides the
            // selection highlight while the tree does not have focus.
            tvErrorPreview.HideSelection = true;
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            _treeModelList = treeModelList;
            InitDataBinding();
            InitLang();
            InitStyle();
            InitEvent();
            // This button is created only to be assigned as the form's CancelButton, and its Click
            // handler closes the form.
            Button cancelButton = new Button();
            cancelButton.Click += EvenClose;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// 站位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void EvenClose(object sender, EventArgs arg)
        {
            Close();
        }

        protected override void OnClosed(EventArgs e)
        {
            // After the base close handling runs, the tree's node collection is cleared, which
            // detaches the node objects that came from the constructor's list.
            base.OnClosed(e);
            //释放内存
            this.tvErrorPreview.Nodes.Clear();
        }

        private void InitEvent()
        {
        }

        /// <summary>
        /// 根据屏幕的大小设置窗体的大小
        /// </summary>
        private void InitStyle()
        {
            //获取屏幕的大小
            Rectangle rect = Screen.GetWorkingArea(this);
            // The height can only shrink: with the designer height of 1122 and a working area 1040
            // high, the form becomes 1040 high. The width is never adjusted.
            if (this.Height >= rect.Height)
            {
                this.Height = rect.Height;
            }
        }

        private void InitDataBinding()
        {
            foreach (TreeNode model in _treeModelList)
            {
                model.Clone();
                // Nodes are added in list order as top-level entries, and they show icons from
                // imgListSelect.
                tvErrorPreview.Nodes.Add(model);
            }
        }

        private void InitLang()
        {
            // Replaces the fixed English title and tip text set by InitializeComponent.
            this.Text = DotNetGeneratorLang.FailedTitle;
            this.lblTip.Text = DotNetGeneratorLang.ErrorTipLable;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DotNetErrorContextView));
            this.panel1 = new Panel();
            this.imgListSelect = new ImageList(this.components);
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.lblTip = new Label();
            this.tvErrorPreview = new NewTreeView();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.Transparent;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Margin = new Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new Padding(32, 0, 32, 32);
            this.panel1.Size = new Size(1168, 1122);
            this.panel1.TabIndex = 0;
            // 
            // imgListSelect
            // 
            this.imgListSelect.ImageStream = ((ImageListStreamer)(resources.GetObject("imgListSelect.ImageStream")));
            this.imgListSelect.TransparentColor = Color.Transparent;
            this.imgListSelect.Images.SetKeyName(0, "dll.ico");
            this.imgListSelect.Images.SetKeyName(1, "Namespace.bmp");
            this.imgListSelect.Images.SetKeyName(2, "Type.png");
            this.imgListSelect.Images.SetKeyName(3, "Method.png");
            this.imgListSelect.Images.SetKeyName(4, "Property.png");
            this.imgListSelect.Images.SetKeyName(5, "Event.png");
            this.imgListSelect.Images.SetKeyName(6, "error.ico");
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tvErrorPreview, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.lblTip, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(32, 0);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(1104, 1090);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // lblTip
            // 
            this.lblTip.AutoSize = true;
            this.lblTip.Location = new Point(0, 0);
            this.lblTip.Margin = new Padding(0);
            this.lblTip.Name = "label1";
            this.lblTip.Padding = new Padding(0, 16, 0, 16);
            this.lblTip.Size = new Size(1081, 86);
            this.lblTip.TabIndex = 0;
            this.lblTip.Text = "Tip: If a function is unsupported because it has class or structure as its parameter, attribute, or return value, the workaround is to create a .NET wrapper for the function before importing.";
            this.lblTip.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // tvErrorPreview
            // 
            this.tvErrorPreview.Dock = DockStyle.Fill;
            this.tvErrorPreview.HideSelection = false;
            this.tvErrorPreview.Location = new Point(3, 86);
            this.tvErrorPreview.Margin = new Padding(3, 0, 3, 0);
            this.tvErrorPreview.Name = "tvErrorPreview";
            this.tvErrorPreview.ShowNodeToolTips = true;
            this.tvErrorPreview.Size = new Size(1098, 1004);
            this.tvErrorPreview.TabIndex = 1;
            // 
            // DotNetErrorContextView
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(1168, 1122);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.Margin = new Padding(6, 8, 6, 8);
            this.MinimizeBox = false;
            this.MinimumSize = new Size(774, 729);
            this.Name = "DotNetErrorContextView";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.Text = "View Failed Items";
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
