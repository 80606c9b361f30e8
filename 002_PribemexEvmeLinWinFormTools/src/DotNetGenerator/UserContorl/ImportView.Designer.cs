namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator.UserContorl
{
    partial class ImportView
    {
        /// <summary> 
        /// 必需的设计器变量。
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpImport = new System.Windows.Forms.TableLayoutPanel();
            this.cbDestPBL = new System.Windows.Forms.ComboBox();
            this.lblSrcDLL = new Pribemex.EvmeLin.WinFormTools.Common.Control.NewLabel();
            this.lblDestPBL = new Pribemex.EvmeLin.WinFormTools.Common.Control.NewLabel();
            this.cbDestPBT = new System.Windows.Forms.ComboBox();
            this.tlpFramework = new System.Windows.Forms.TableLayoutPanel();
            this.rbtCore = new System.Windows.Forms.RadioButton();
            this.rbtFramework = new System.Windows.Forms.RadioButton();
            this.label1 = new Pribemex.EvmeLin.WinFormTools.Common.Control.NewLabel();
            this.lblDestPBT = new Pribemex.EvmeLin.WinFormTools.Common.Control.NewLabel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btSelectDll = new System.Windows.Forms.Button();
            this.tbSrcDLL = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.errorFileName = new System.Windows.Forms.ErrorProvider(this.components);
            this.tlpImport.SuspendLayout();
            this.tlpFramework.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorFileName)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpImport
            // 
            this.tlpImport.ColumnCount = 3;
            this.tlpImport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpImport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpImport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpImport.Controls.Add(this.cbDestPBL, 1, 3);
            this.tlpImport.Controls.Add(this.lblSrcDLL, 0, 0);
            this.tlpImport.Controls.Add(this.lblDestPBL, 0, 3);
            this.tlpImport.Controls.Add(this.cbDestPBT, 1, 2);
            this.tlpImport.Controls.Add(this.tlpFramework, 1, 1);
            this.tlpImport.Controls.Add(this.lblDestPBT, 0, 2);
            this.tlpImport.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tlpImport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpImport.Location = new System.Drawing.Point(0, 0);
            this.tlpImport.Margin = new System.Windows.Forms.Padding(35, 0, 0, 0);
            this.tlpImport.Name = "tlpImport";
            this.tlpImport.RowCount = 4;
            this.tlpImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpImport.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpImport.Size = new System.Drawing.Size(745, 170);
            this.tlpImport.TabIndex = 3;
            // 
            // cbDestPBL
            // 
            this.cbDestPBL.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDestPBL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDestPBL.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbDestPBL.FormattingEnabled = true;
            this.cbDestPBL.Location = new System.Drawing.Point(107, 84);
            this.cbDestPBL.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.cbDestPBL.Name = "cbDestPBL";
            this.cbDestPBL.Size = new System.Drawing.Size(638, 22);
            this.cbDestPBL.TabIndex = 9;
            this.cbDestPBL.MouseHover += new System.EventHandler(this.cbDestPBL_MouseHover);
            // 
            // lblSrcDLL
            // 
            this.lblSrcDLL.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.lblSrcDLL.AutoSize = true;
            this.lblSrcDLL.Location = new System.Drawing.Point(0, 9);
            this.lblSrcDLL.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.lblSrcDLL.Name = "lblSrcDLL";
            this.lblSrcDLL.Size = new System.Drawing.Size(101, 13);
            this.lblSrcDLL.TabIndex = 1;
            this.lblSrcDLL.Text = "&Source .NET DLL File:";
            // 
            // lblDestPBL
            // 
            this.lblDestPBL.AutoSize = true;
            this.lblDestPBL.Location = new System.Drawing.Point(0, 87);
            this.lblDestPBL.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblDestPBL.Name = "lblDestPBL";
            this.lblDestPBL.Size = new System.Drawing.Size(85, 13);
            this.lblDestPBL.TabIndex = 3;
            this.lblDestPBL.Text = "Destination PB&L:";
            // 
            // cbDestPBT
            // 
            this.cbDestPBT.BackColor = System.Drawing.SystemColors.Window;
            this.cbDestPBT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cbDestPBT.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDestPBT.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbDestPBT.FormattingEnabled = true;
            this.cbDestPBT.ItemHeight = 14;
            this.cbDestPBT.Location = new System.Drawing.Point(107, 54);
            this.cbDestPBT.Margin = new System.Windows.Forms.Padding(6, 0, 0, 8);
            this.cbDestPBT.Name = "cbDestPBT";
            this.cbDestPBT.Size = new System.Drawing.Size(638, 22);
            this.cbDestPBT.TabIndex = 8;
            this.cbDestPBT.MouseHover += new System.EventHandler(this.cbDestPBT_MouseHover);
            // 
            // tlpFramework
            // 
            this.tlpFramework.ColumnCount = 3;
            this.tlpFramework.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFramework.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFramework.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpFramework.Controls.Add(this.rbtCore, 2, 0);
            this.tlpFramework.Controls.Add(this.rbtFramework, 1, 0);
            this.tlpFramework.Controls.Add(this.label1, 0, 0);
            this.tlpFramework.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpFramework.Location = new System.Drawing.Point(107, 30);
            this.tlpFramework.Margin = new System.Windows.Forms.Padding(6, 0, 0, 2);
            this.tlpFramework.Name = "tlpFramework";
            this.tlpFramework.RowCount = 1;
            this.tlpFramework.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFramework.Size = new System.Drawing.Size(638, 22);
            this.tlpFramework.TabIndex = 7;
            // 
            // rbtCore
            // 
            this.rbtCore.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtCore.AutoSize = true;
            this.rbtCore.Location = new System.Drawing.Point(231, 2);
            this.rbtCore.Margin = new System.Windows.Forms.Padding(10, 0, 20, 0);
            this.rbtCore.Name = "rbtCore";
            this.rbtCore.Size = new System.Drawing.Size(74, 17);
            this.rbtCore.TabIndex = 1;
            this.rbtCore.Text = ".NET Core";
            this.rbtCore.UseVisualStyleBackColor = true;
            this.rbtCore.CheckedChanged += new System.EventHandler(this.rbtCore_CheckedChanged);
            // 
            // rbtFramework
            // 
            this.rbtFramework.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.rbtFramework.AutoSize = true;
            this.rbtFramework.Location = new System.Drawing.Point(117, 2);
            this.rbtFramework.Margin = new System.Windows.Forms.Padding(0);
            this.rbtFramework.Name = "rbtFramework";
            this.rbtFramework.Size = new System.Drawing.Size(104, 17);
            this.rbtFramework.TabIndex = 0;
            this.rbtFramework.Text = ".NET Framework";
            this.rbtFramework.UseVisualStyleBackColor = true;
            this.rbtFramework.CheckedChanged += new System.EventHandler(this.rbtFramework_CheckedChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(117, 14);
            this.label1.TabIndex = 7;
            this.label1.Text = "Framework Type:";
            // 
            // lblDestPBT
            // 
            this.lblDestPBT.AutoSize = true;
            this.lblDestPBT.Location = new System.Drawing.Point(0, 57);
            this.lblDestPBT.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.lblDestPBT.Name = "lblDestPBT";
            this.lblDestPBT.Size = new System.Drawing.Size(86, 13);
            this.lblDestPBT.TabIndex = 2;
            this.lblDestPBT.Text = "Destination PB&T:";
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.Controls.Add(this.btSelectDll, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tbSrcDLL, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(101, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(644, 26);
            this.tableLayoutPanel2.TabIndex = 6;
            // 
            // btSelectDll
            // 
            this.btSelectDll.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btSelectDll.Location = new System.Drawing.Point(614, 0);
            this.btSelectDll.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.btSelectDll.Name = "btSelectDll";
            this.btSelectDll.Size = new System.Drawing.Size(30, 26);
            this.btSelectDll.TabIndex = 1;
            this.btSelectDll.Text = "...";
            this.btSelectDll.UseVisualStyleBackColor = true;
            this.btSelectDll.Click += new System.EventHandler(this.btSelectDll_Click);
            // 
            // tbSrcDLL
            // 
            this.tbSrcDLL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSrcDLL.Location = new System.Drawing.Point(6, 1);
            this.tbSrcDLL.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.tbSrcDLL.MaxLength = 250;
            this.tbSrcDLL.MinimumSize = new System.Drawing.Size(4, 24);
            this.tbSrcDLL.Name = "tbSrcDLL";
            this.tbSrcDLL.Size = new System.Drawing.Size(602, 24);
            this.tbSrcDLL.TabIndex = 0;
            // 
            // errorFileName
            // 
            this.errorFileName.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorFileName.ContainerControl = this;
            // 
            // ImportView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpImport);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Name = "ImportView";
            this.Size = new System.Drawing.Size(745, 170);
            this.tlpImport.ResumeLayout(false);
            this.tlpImport.PerformLayout();
            this.tlpFramework.ResumeLayout(false);
            this.tlpFramework.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorFileName)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpImport;
        private System.Windows.Forms.ComboBox cbDestPBL;
        private System.Windows.Forms.Label lblSrcDLL;
        private System.Windows.Forms.Label lblDestPBT;
        private System.Windows.Forms.Label lblDestPBL;
        private System.Windows.Forms.ComboBox cbDestPBT;
        private System.Windows.Forms.ErrorProvider errorFileName;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button btSelectDll;
        private System.Windows.Forms.TableLayoutPanel tlpFramework;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TextBox tbSrcDLL;
        private System.Windows.Forms.RadioButton rbtFramework;
        private System.Windows.Forms.RadioButton rbtCore;
    }
}
