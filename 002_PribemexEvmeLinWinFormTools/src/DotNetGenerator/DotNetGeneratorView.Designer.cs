namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    partial class DotNetGeneratorView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DotNetGeneratorView));
            this.pnlWin = new System.Windows.Forms.Panel();
            this.tlpWin = new System.Windows.Forms.TableLayoutPanel();
            this.pnlLineT = new System.Windows.Forms.Panel();
            this.lblExplain = new System.Windows.Forms.Label();
            this.importView = new Pribemex.EvmeLin.WinFormTools.DotNetGenerator.UserContorl.ImportView();
            this.advancedView = new Pribemex.EvmeLin.WinFormTools.DotNetGenerator.UserContorl.AdvancedView();
            this.rdbAdvanced = new Pribemex.EvmeLin.WinFormTools.Common.Control.ExpandButton();
            this.rdbSelect = new Pribemex.EvmeLin.WinFormTools.Common.Control.ExpandButton();
            this.previewView = new Pribemex.EvmeLin.WinFormTools.DotNetGenerator.UserContorl.PreviewView();
            this.tlpButton = new System.Windows.Forms.TableLayoutPanel();
            this.tlpErrorAssembly = new System.Windows.Forms.TableLayoutPanel();
            this.ptbViewError = new System.Windows.Forms.PictureBox();
            this.lkbError = new System.Windows.Forms.LinkLabel();
            this.btImport = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.ptbError = new System.Windows.Forms.PictureBox();
            this.lblError = new System.Windows.Forms.Label();
            this.pnlLineO = new System.Windows.Forms.Panel();
            this.rdbImport = new Pribemex.EvmeLin.WinFormTools.Common.Control.ExpandButton();
            this.imglist = new System.Windows.Forms.ImageList(this.components);
            this.timerImport = new System.Windows.Forms.Timer(this.components);
            this.pnlWin.SuspendLayout();
            this.tlpWin.SuspendLayout();
            this.tlpButton.SuspendLayout();
            this.tlpErrorAssembly.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbViewError)).BeginInit();
            this.tlpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbError)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlWin
            // 
            this.pnlWin.BackColor = System.Drawing.Color.Transparent;
            this.pnlWin.Controls.Add(this.tlpWin);
            this.pnlWin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlWin.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.pnlWin.Location = new System.Drawing.Point(0, 0);
            this.pnlWin.Name = "pnlWin";
            this.pnlWin.Padding = new System.Windows.Forms.Padding(16, 0, 16, 0);
            this.pnlWin.Size = new System.Drawing.Size(784, 661);
            this.pnlWin.TabIndex = 1;
            // 
            // tlpWin
            // 
            this.tlpWin.AutoSize = true;
            this.tlpWin.ColumnCount = 1;
            this.tlpWin.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWin.Controls.Add(this.pnlLineT, 0, 7);
            this.tlpWin.Controls.Add(this.lblExplain, 0, 1);
            this.tlpWin.Controls.Add(this.importView, 0, 3);
            this.tlpWin.Controls.Add(this.advancedView, 0, 6);
            this.tlpWin.Controls.Add(this.rdbAdvanced, 0, 5);
            this.tlpWin.Controls.Add(this.rdbSelect, 0, 8);
            this.tlpWin.Controls.Add(this.previewView, 0, 9);
            this.tlpWin.Controls.Add(this.tlpButton, 0, 10);
            this.tlpWin.Controls.Add(this.tlpTop, 0, 0);
            this.tlpWin.Controls.Add(this.pnlLineO, 0, 4);
            this.tlpWin.Controls.Add(this.rdbImport, 0, 2);
            this.tlpWin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpWin.Location = new System.Drawing.Point(16, 0);
            this.tlpWin.Margin = new System.Windows.Forms.Padding(0);
            this.tlpWin.Name = "tlpWin";
            this.tlpWin.RowCount = 11;
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpWin.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tlpWin.Size = new System.Drawing.Size(752, 661);
            this.tlpWin.TabIndex = 0;
            // 
            // pnlLineT
            // 
            this.pnlLineT.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.pnlLineT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLineT.Location = new System.Drawing.Point(6, 395);
            this.pnlLineT.Margin = new System.Windows.Forms.Padding(6, 0, 16, 0);
            this.pnlLineT.Name = "pnlLineT";
            this.pnlLineT.Size = new System.Drawing.Size(730, 2);
            this.pnlLineT.TabIndex = 25;
            // 
            // lblExplain
            // 
            this.lblExplain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblExplain.AutoSize = true;
            this.lblExplain.Location = new System.Drawing.Point(3, 51);
            this.lblExplain.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.lblExplain.Name = "lblExplain";
            this.lblExplain.Size = new System.Drawing.Size(470, 13);
            this.lblExplain.TabIndex = 1;
            this.lblExplain.Text = "Import .NET classes from a .NET assembly and create DotNetObject objects in the s" +
    "pecified PBL.";
            this.lblExplain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // importView
            // 
            this.importView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.importView.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.importView.ForeColor = System.Drawing.Color.Black;
            this.importView.Location = new System.Drawing.Point(30, 94);
            this.importView.Margin = new System.Windows.Forms.Padding(30, 0, 16, 0);
            this.importView.Name = "importView";
            this.importView.Size = new System.Drawing.Size(706, 123);
            this.importView.TabIndex = 2;
            // 
            // advancedView
            // 
            this.advancedView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.advancedView.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.advancedView.ForeColor = System.Drawing.Color.Black;
            this.advancedView.Location = new System.Drawing.Point(27, 249);
            this.advancedView.Margin = new System.Windows.Forms.Padding(27, 0, 0, 0);
            this.advancedView.Name = "advancedView";
            this.advancedView.Size = new System.Drawing.Size(725, 146);
            this.advancedView.TabIndex = 4;
            // 
            // rdbAdvanced
            // 
            this.rdbAdvanced.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdbAdvanced.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.rdbAdvanced.ButtonCenterColorEnd = System.Drawing.Color.White;
            this.rdbAdvanced.ButtonCenterColorStart = System.Drawing.Color.White;
            this.rdbAdvanced.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.rdbAdvanced.GradientAngle = 180;
            this.rdbAdvanced.IconColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.rdbAdvanced.IsChecked = false;
            this.rdbAdvanced.Location = new System.Drawing.Point(3, 223);
            this.rdbAdvanced.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rdbAdvanced.Name = "rdbAdvanced";
            this.rdbAdvanced.Size = new System.Drawing.Size(341, 22);
            this.rdbAdvanced.TabIndex = 3;
            this.rdbAdvanced.Text = "Advanced Settings:";
            this.rdbAdvanced.UseVisualStyleBackColor = true;
            // 
            // rdbSelect
            // 
            this.rdbSelect.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdbSelect.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.rdbSelect.ButtonCenterColorEnd = System.Drawing.Color.White;
            this.rdbSelect.ButtonCenterColorStart = System.Drawing.Color.White;
            this.rdbSelect.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.rdbSelect.GradientAngle = 180;
            this.rdbSelect.IconColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.rdbSelect.IsChecked = false;
            this.rdbSelect.Location = new System.Drawing.Point(3, 401);
            this.rdbSelect.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rdbSelect.Name = "rdbSelect";
            this.rdbSelect.Size = new System.Drawing.Size(172, 22);
            this.rdbSelect.TabIndex = 5;
            this.rdbSelect.Text = "Select and Preview:";
            this.rdbSelect.UseVisualStyleBackColor = true;
            // 
            // previewView
            // 
            this.previewView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.previewView.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.previewView.Location = new System.Drawing.Point(30, 427);
            this.previewView.Margin = new System.Windows.Forms.Padding(30, 0, 16, 0);
            this.previewView.Name = "previewView";
            this.previewView.Size = new System.Drawing.Size(706, 176);
            this.previewView.TabIndex = 6;
            // 
            // tlpButton
            // 
            this.tlpButton.ColumnCount = 4;
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 81F));
            this.tlpButton.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 96F));
            this.tlpButton.Controls.Add(this.tlpErrorAssembly, 0, 0);
            this.tlpButton.Controls.Add(this.btImport, 1, 0);
            this.tlpButton.Controls.Add(this.btCancel, 2, 0);
            this.tlpButton.Controls.Add(this.btnHelp, 3, 0);
            this.tlpButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpButton.Location = new System.Drawing.Point(0, 603);
            this.tlpButton.Margin = new System.Windows.Forms.Padding(0);
            this.tlpButton.Name = "tlpButton";
            this.tlpButton.RowCount = 1;
            this.tlpButton.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpButton.Size = new System.Drawing.Size(752, 58);
            this.tlpButton.TabIndex = 7;
            // 
            // tlpErrorAssembly
            // 
            this.tlpErrorAssembly.ColumnCount = 2;
            this.tlpErrorAssembly.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpErrorAssembly.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpErrorAssembly.Controls.Add(this.ptbViewError, 0, 0);
            this.tlpErrorAssembly.Controls.Add(this.lkbError, 1, 0);
            this.tlpErrorAssembly.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpErrorAssembly.Location = new System.Drawing.Point(0, 0);
            this.tlpErrorAssembly.Margin = new System.Windows.Forms.Padding(0);
            this.tlpErrorAssembly.Name = "tlpErrorAssembly";
            this.tlpErrorAssembly.RowCount = 1;
            this.tlpErrorAssembly.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpErrorAssembly.Size = new System.Drawing.Size(494, 58);
            this.tlpErrorAssembly.TabIndex = 7;
            // 
            // ptbViewError
            // 
            this.ptbViewError.Dock = System.Windows.Forms.DockStyle.Top;
            this.ptbViewError.ErrorImage = null;
            this.ptbViewError.Image = ((System.Drawing.Image)(resources.GetObject("ptbViewError.Image")));
            this.ptbViewError.Location = new System.Drawing.Point(3, 3);
            this.ptbViewError.Name = "ptbViewError";
            this.ptbViewError.Size = new System.Drawing.Size(15, 15);
            this.ptbViewError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ptbViewError.TabIndex = 16;
            this.ptbViewError.TabStop = false;
            // 
            // lkbError
            // 
            this.lkbError.ActiveLinkColor = System.Drawing.Color.Blue;
            this.lkbError.AutoSize = true;
            this.lkbError.LinkColor = System.Drawing.Color.Red;
            this.lkbError.Location = new System.Drawing.Point(24, 5);
            this.lkbError.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.lkbError.Name = "lkbError";
            this.lkbError.Size = new System.Drawing.Size(85, 13);
            this.lkbError.TabIndex = 7;
            this.lkbError.TabStop = true;
            this.lkbError.Text = "View Failed Item";
            this.lkbError.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lkbError_LinkClicked);
            this.lkbError.Click += new System.EventHandler(this.lkbError_Click);
            // 
            // btImport
            // 
            this.btImport.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btImport.Location = new System.Drawing.Point(500, 16);
            this.btImport.Margin = new System.Windows.Forms.Padding(0);
            this.btImport.Name = "btImport";
            this.btImport.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btImport.Size = new System.Drawing.Size(75, 26);
            this.btImport.TabIndex = 8;
            this.btImport.Text = "Import";
            this.btImport.UseVisualStyleBackColor = true;
            this.btImport.Click += new System.EventHandler(this.btImport_Click);
            // 
            // btCancel
            // 
            this.btCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btCancel.Location = new System.Drawing.Point(581, 16);
            this.btCancel.Margin = new System.Windows.Forms.Padding(0);
            this.btCancel.Name = "btCancel";
            this.btCancel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btCancel.Size = new System.Drawing.Size(75, 26);
            this.btCancel.TabIndex = 9;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnHelp.Location = new System.Drawing.Point(661, 16);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(3, 3, 16, 3);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.btnHelp.Size = new System.Drawing.Size(75, 26);
            this.btnHelp.TabIndex = 10;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 2;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Controls.Add(this.ptbError, 0, 0);
            this.tlpTop.Controls.Add(this.lblError, 1, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpTop.Location = new System.Drawing.Point(0, 10);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTop.Size = new System.Drawing.Size(752, 30);
            this.tlpTop.TabIndex = 23;
            // 
            // ptbError
            // 
            this.ptbError.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ptbError.ErrorImage = null;
            this.ptbError.Image = ((System.Drawing.Image)(resources.GetObject("ptbError.Image")));
            this.ptbError.Location = new System.Drawing.Point(0, 3);
            this.ptbError.Margin = new System.Windows.Forms.Padding(0);
            this.ptbError.Name = "ptbError";
            this.ptbError.Size = new System.Drawing.Size(24, 24);
            this.ptbError.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.ptbError.TabIndex = 7;
            this.ptbError.TabStop = false;
            // 
            // lblError
            // 
            this.lblError.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblError.AutoSize = true;
            this.lblError.ForeColor = System.Drawing.Color.Red;
            this.lblError.Location = new System.Drawing.Point(29, 8);
            this.lblError.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.lblError.Name = "lblError";
            this.lblError.Size = new System.Drawing.Size(76, 13);
            this.lblError.TabIndex = 8;
            this.lblError.Text = "Error Message";
            this.lblError.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlLineO
            // 
            this.pnlLineO.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(217)))), ((int)(((byte)(217)))), ((int)(((byte)(217)))));
            this.pnlLineO.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlLineO.Location = new System.Drawing.Point(6, 217);
            this.pnlLineO.Margin = new System.Windows.Forms.Padding(6, 0, 16, 0);
            this.pnlLineO.Name = "pnlLineO";
            this.pnlLineO.Size = new System.Drawing.Size(730, 2);
            this.pnlLineO.TabIndex = 24;
            // 
            // rdbImport
            // 
            this.rdbImport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rdbImport.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.rdbImport.ButtonCenterColorEnd = System.Drawing.Color.White;
            this.rdbImport.ButtonCenterColorStart = System.Drawing.Color.White;
            this.rdbImport.FocusBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(120)))), ((int)(((byte)(215)))));
            this.rdbImport.GradientAngle = 180;
            this.rdbImport.IconColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.rdbImport.IsChecked = false;
            this.rdbImport.Location = new System.Drawing.Point(3, 68);
            this.rdbImport.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.rdbImport.Name = "rdbImport";
            this.rdbImport.Size = new System.Drawing.Size(275, 22);
            this.rdbImport.TabIndex = 1;
            this.rdbImport.Text = "Specify Import Source and Destination:";
            this.rdbImport.UseVisualStyleBackColor = true;
            // 
            // imglist
            // 
            this.imglist.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglist.ImageStream")));
            this.imglist.TransparentColor = System.Drawing.Color.Transparent;
            this.imglist.Images.SetKeyName(0, "Collapse.png");
            this.imglist.Images.SetKeyName(1, "Expaner.png");
            // 
            // timerImport
            // 
            this.timerImport.Interval = 200;
            this.timerImport.Tick += new System.EventHandler(this.timerImport_Tick);
            // 
            // DotNetGeneratorView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(784, 661);
            this.Controls.Add(this.pnlWin);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 550);
            this.Name = "DotNetGeneratorView";
            this.Text = ".NET Class Importer";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DotNetGeneratorView_KeyDown);
            this.pnlWin.ResumeLayout(false);
            this.pnlWin.PerformLayout();
            this.tlpWin.ResumeLayout(false);
            this.tlpWin.PerformLayout();
            this.tlpButton.ResumeLayout(false);
            this.tlpErrorAssembly.ResumeLayout(false);
            this.tlpErrorAssembly.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbViewError)).EndInit();
            this.tlpTop.ResumeLayout(false);
            this.tlpTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ptbError)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnlWin;
        private System.Windows.Forms.TableLayoutPanel tlpWin;
        private System.Windows.Forms.Label lblExplain;
        private UserContorl.ImportView importView;
        private System.Windows.Forms.ImageList imglist;
        private Pribemex.EvmeLin.WinFormTools.Common.Control.ExpandButton rdbImport;
        private Pribemex.EvmeLin.WinFormTools.Common.Control.ExpandButton rdbAdvanced;
        private Pribemex.EvmeLin.WinFormTools.Common.Control.ExpandButton rdbSelect;
        private System.Windows.Forms.TableLayoutPanel tlpButton;
        private System.Windows.Forms.Button btImport;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Timer timerImport;
        private UserContorl.PreviewView previewView;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private System.Windows.Forms.Label lblError;
        private System.Windows.Forms.PictureBox ptbError;
        private System.Windows.Forms.Panel pnlLineO;
        private System.Windows.Forms.Panel pnlLineT;
        private System.Windows.Forms.TableLayoutPanel tlpErrorAssembly;
        private System.Windows.Forms.PictureBox ptbViewError;
        private System.Windows.Forms.LinkLabel lkbError;
        private UserContorl.AdvancedView advancedView;
        private System.Windows.Forms.Button btnHelp;
    }
}
