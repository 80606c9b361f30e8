using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Pribemex.EvmeLin.WinFormTools.Common.Control;

namespace Pribemex.EvmeLin.WinFormTools.ImageSelector
{
    partial class ImageSelectorView
    {
        private IContainer components = null;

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
            this.tlpWin = new TableLayoutPanel();
            this.rbFile = new RadioButton();
            this.tbFile = new TextBox();
            this.btnBrowse = new Button();
            this.rbResources = new RadioButton();
            this.tvCategory = new NewTreeView();
            this.lvImages = new ListView();
            this.imgListImages = new ImageList(this.components);
            this.pbPreview = new PictureBox();
            this.flpButton = new FlowLayoutPanel();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnHelp = new Button();
            this.tlpWin.SuspendLayout();
            this.flpButton.SuspendLayout();
            ((ISupportInitialize)(this.pbPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpWin
            // 
            this.tlpWin.ColumnCount = 3;
            this.tlpWin.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.tlpWin.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            this.tlpWin.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 120F));
            this.tlpWin.RowCount = 4;
            this.tlpWin.RowStyles.Add(new RowStyle());
            this.tlpWin.RowStyles.Add(new RowStyle());
            this.tlpWin.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpWin.RowStyles.Add(new RowStyle());
            this.tlpWin.Controls.Add(this.rbFile, 0, 0);
            this.tlpWin.Controls.Add(this.tbFile, 1, 0);
            this.tlpWin.Controls.Add(this.btnBrowse, 2, 0);
            this.tlpWin.Controls.Add(this.rbResources, 0, 1);
            this.tlpWin.SetColumnSpan(this.rbResources, 3);
            this.tlpWin.Controls.Add(this.tvCategory, 0, 2);
            this.tlpWin.Controls.Add(this.lvImages, 1, 2);
            this.tlpWin.Controls.Add(this.pbPreview, 2, 2);
            this.tlpWin.Controls.Add(this.flpButton, 0, 3);
            this.tlpWin.SetColumnSpan(this.flpButton, 3);
            this.tlpWin.Dock = DockStyle.Fill;
            this.tlpWin.Padding = new Padding(16, 12, 16, 8);
            this.tlpWin.Name = "tlpWin";
            // 
            // rbFile
            // 
            this.rbFile.AutoSize = true;
            this.rbFile.Anchor = AnchorStyles.Left;
            this.rbFile.Name = "rbFile";
            this.rbFile.Text = "&File:";
            this.rbFile.CheckedChanged += new EventHandler(this.rbFile_CheckedChanged);
            // 
            // tbFile
            // 
            this.tbFile.Dock = DockStyle.Fill;
            this.tbFile.Name = "tbFile";
            this.tbFile.TextChanged += new EventHandler(this.tbFile_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = AnchorStyles.Left;
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new Size(30, 22);
            this.btnBrowse.Text = "...";
            this.btnBrowse.Click += new EventHandler(this.btnBrowse_Click);
            // 
            // rbResources
            // 
            this.rbResources.AutoSize = true;
            this.rbResources.Name = "rbResources";
            this.rbResources.Text = "&Built-in image:";
            this.rbResources.CheckedChanged += new EventHandler(this.rbResources_CheckedChanged);
            // 
            // tvCategory
            // 
            this.tvCategory.Dock = DockStyle.Fill;
            this.tvCategory.HideSelection = false;
            this.tvCategory.Name = "tvCategory";
            this.tvCategory.ShowNodeToolTips = true;
            this.tvCategory.AfterSelect += new TreeViewEventHandler(this.tvCategory_AfterSelect);
            // 
            // lvImages
            // 
            this.lvImages.Dock = DockStyle.Fill;
            this.lvImages.HideSelection = false;
            this.lvImages.LargeImageList = this.imgListImages;
            this.lvImages.MultiSelect = false;
            this.lvImages.Name = "lvImages";
            this.lvImages.ShowItemToolTips = true;
            this.lvImages.View = View.LargeIcon;
            this.lvImages.SelectedIndexChanged += new EventHandler(this.lvImages_SelectedIndexChanged);
            this.lvImages.DoubleClick += new EventHandler(this.btnOK_Click);
            // 
            // imgListImages
            // 
            this.imgListImages.ColorDepth = ColorDepth.Depth32Bit;
            this.imgListImages.ImageSize = new Size(32, 32);
            // 
            // pbPreview
            // 
            this.pbPreview.BorderStyle = BorderStyle.FixedSingle;
            this.pbPreview.Dock = DockStyle.Top;
            this.pbPreview.Name = "pbPreview";
            this.pbPreview.Size = new Size(110, 110);
            this.pbPreview.TabStop = false;
            // 
            // flpButton
            // 
            this.flpButton.AutoSize = true;
            this.flpButton.Dock = DockStyle.Fill;
            this.flpButton.FlowDirection = FlowDirection.RightToLeft;
            this.flpButton.Controls.Add(this.btnHelp);
            this.flpButton.Controls.Add(this.btnCancel);
            this.flpButton.Controls.Add(this.btnOK);
            this.flpButton.Name = "flpButton";
            // 
            // btnOK / btnCancel / btnHelp
            // 
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.Text = "OK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new Size(75, 23);
            this.btnHelp.Text = "Help";
            this.btnHelp.Click += new EventHandler(this.btnHelp_Click);
            // 
            // ImageSelectorView
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(680, 460);
            this.Controls.Add(this.tlpWin);
            this.Font = new Font("Tahoma", 8F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(134)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(520, 360);
            this.Name = "ImageSelectorView";
            this.ShowIcon = false;
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyDown += new KeyEventHandler(this.ImageSelectorView_KeyDown);
            this.tlpWin.ResumeLayout(false);
            this.tlpWin.PerformLayout();
            this.flpButton.ResumeLayout(false);
            ((ISupportInitialize)(this.pbPreview)).EndInit();
            this.ResumeLayout(false);
        }

        private TableLayoutPanel tlpWin;
        private RadioButton rbFile;
        private TextBox tbFile;
        private Button btnBrowse;
        private RadioButton rbResources;
        private NewTreeView tvCategory;
        private ListView lvImages;
        private ImageList imgListImages;
        private PictureBox pbPreview;
        private FlowLayoutPanel flpButton;
        private Button btnOK;
        private Button btnCancel;
        private Button btnHelp;
    }
}
