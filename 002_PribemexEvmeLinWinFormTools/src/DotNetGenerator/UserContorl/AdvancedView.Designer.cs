namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator.UserContorl
{
    partial class AdvancedView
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

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tlpContent = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cbDotNetAssembly = new Common.Control.NewCheckBox();
            this.cbNumber = new Common.Control.NewCheckBox();
            this.cbPreNames = new Common.Control.NewCheckBox();
            this.cbDotNetAssemblyTry = new Common.Control.NewCheckBox();
            this.lplPreSetFunction = new System.Windows.Forms.TableLayoutPanel();
            this.lblPrefixClass = new Common.Control.NewLabel();
            this.lblPrefixFunction = new Common.Control.NewLabel();
            this.lblPrefixGetFunction = new Common.Control.NewLabel();
            this.lblPrefixSetFunction = new Common.Control.NewLabel();
            this.txtPrefixClass = new System.Windows.Forms.TextBox();
            this.txtPrefixGetFunction = new System.Windows.Forms.TextBox();
            this.txtPrefixSetFunction = new System.Windows.Forms.TextBox();
            this.txtPrefixFunction = new System.Windows.Forms.TextBox();
            this.errorPre = new System.Windows.Forms.ErrorProvider(this.components);
            this.tlpContent.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.lplPreSetFunction.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPre)).BeginInit();
            this.SuspendLayout();
            // 
            // tlpContent
            // 
            this.tlpContent.ColumnCount = 1;
            this.tlpContent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpContent.Controls.Add(this.panel1, 0, 1);
            this.tlpContent.Controls.Add(this.lplPreSetFunction, 0, 0);
            this.tlpContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpContent.Location = new System.Drawing.Point(0, 0);
            this.tlpContent.Margin = new System.Windows.Forms.Padding(35, 0, 47, 0);
            this.tlpContent.Name = "tlpContent";
            this.tlpContent.RowCount = 2;
            this.tlpContent.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpContent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpContent.Size = new System.Drawing.Size(685, 285);
            this.tlpContent.TabIndex = 2;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 52);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(685, 233);
            this.panel1.TabIndex = 2;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.cbDotNetAssembly, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.cbNumber, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.cbPreNames, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cbDotNetAssemblyTry, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(685, 233);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // cbDotNetAssembly
            // 
            this.cbDotNetAssembly.AutoSize = true;
            this.cbDotNetAssembly.Location = new System.Drawing.Point(5, 37);
            this.cbDotNetAssembly.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.cbDotNetAssembly.Name = "cbDotNetAssembly";
            this.cbDotNetAssembly.Size = new System.Drawing.Size(349, 17);
            this.cbDotNetAssembly.TabIndex = 10;
            this.cbDotNetAssembly.Text = "Encapsulate a DotNetAssembly object in each DotNetObject object";
            this.cbDotNetAssembly.UseVisualStyleBackColor = true;
            // 
            // cbNumber
            // 
            this.cbNumber.AutoSize = true;
            this.cbNumber.Location = new System.Drawing.Point(5, 20);
            this.cbNumber.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.cbNumber.Name = "cbNumber";
            this.cbNumber.Size = new System.Drawing.Size(239, 17);
            this.cbNumber.TabIndex = 9;
            this.cbNumber.Text = "Append numbers to duplicated object names";
            this.cbNumber.UseVisualStyleBackColor = true;
            // 
            // cbPreNames
            // 
            this.cbPreNames.AutoSize = true;
            this.cbPreNames.Location = new System.Drawing.Point(5, 3);
            this.cbPreNames.Margin = new System.Windows.Forms.Padding(5, 3, 0, 0);
            this.cbPreNames.Name = "cbPreNames";
            this.cbPreNames.Size = new System.Drawing.Size(456, 17);
            this.cbPreNames.TabIndex = 8;
            this.cbPreNames.Text = "Add type-identifying prefix to argument names (for example \"al\", for long type arg" +
    "ument)";
            this.cbPreNames.UseVisualStyleBackColor = true;
            // 
            // cbDotNetAssemblyTry
            // 
            this.cbDotNetAssemblyTry.AutoSize = true;
            this.cbDotNetAssemblyTry.Location = new System.Drawing.Point(24, 54);
            this.cbDotNetAssemblyTry.Margin = new System.Windows.Forms.Padding(24, 0, 0, 0);
            this.cbDotNetAssemblyTry.Name = "cbDotNetAssemblyTry";
            this.cbDotNetAssemblyTry.Size = new System.Drawing.Size(338, 17);
            this.cbDotNetAssemblyTry.TabIndex = 11;
            this.cbDotNetAssemblyTry.Text = "Incorporate try-catch error handlings in the DotNetObject object";
            this.cbDotNetAssemblyTry.UseVisualStyleBackColor = true;
            // 
            // lplPreSetFunction
            // 
            this.lplPreSetFunction.AutoSize = true;
            this.lplPreSetFunction.ColumnCount = 4;
            this.lplPreSetFunction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lplPreSetFunction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lplPreSetFunction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.lplPreSetFunction.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.lplPreSetFunction.Controls.Add(this.lblPrefixClass, 0, 0);
            this.lplPreSetFunction.Controls.Add(this.lblPrefixFunction, 2, 0);
            this.lplPreSetFunction.Controls.Add(this.lblPrefixGetFunction, 0, 1);
            this.lplPreSetFunction.Controls.Add(this.lblPrefixSetFunction, 2, 1);
            this.lplPreSetFunction.Controls.Add(this.txtPrefixClass, 1, 0);
            this.lplPreSetFunction.Controls.Add(this.txtPrefixGetFunction, 1, 1);
            this.lplPreSetFunction.Controls.Add(this.txtPrefixSetFunction, 3, 1);
            this.lplPreSetFunction.Controls.Add(this.txtPrefixFunction, 3, 0);
            this.lplPreSetFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lplPreSetFunction.Location = new System.Drawing.Point(0, 0);
            this.lplPreSetFunction.Margin = new System.Windows.Forms.Padding(0);
            this.lplPreSetFunction.Name = "lplPreSetFunction";
            this.lplPreSetFunction.RowCount = 2;
            this.lplPreSetFunction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lplPreSetFunction.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.lplPreSetFunction.Size = new System.Drawing.Size(685, 52);
            this.lplPreSetFunction.TabIndex = 0;
            // 
            // lblPrefixClass
            // 
            this.lblPrefixClass.AutoSize = true;
            this.lblPrefixClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrefixClass.Location = new System.Drawing.Point(3, 3);
            this.lblPrefixClass.Margin = new System.Windows.Forms.Padding(3);
            this.lblPrefixClass.Name = "lblPrefixClass";
            this.lblPrefixClass.Size = new System.Drawing.Size(144, 22);
            this.lblPrefixClass.TabIndex = 0;
            this.lblPrefixClass.Text = "Add Prefix to Object Names:";
            // 
            // lblPrefixFunction
            // 
            this.lblPrefixFunction.AutoSize = true;
            this.lblPrefixFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrefixFunction.Location = new System.Drawing.Point(343, 3);
            this.lblPrefixFunction.Margin = new System.Windows.Forms.Padding(3);
            this.lblPrefixFunction.Name = "lblPrefixFunction";
            this.lblPrefixFunction.Size = new System.Drawing.Size(148, 22);
            this.lblPrefixFunction.TabIndex = 1;
            this.lblPrefixFunction.Text = "Add Prefix to Funtion Names:";
            // 
            // lblPrefixGetFunction
            // 
            this.lblPrefixGetFunction.AutoSize = true;
            this.lblPrefixGetFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrefixGetFunction.Location = new System.Drawing.Point(3, 31);
            this.lblPrefixGetFunction.Margin = new System.Windows.Forms.Padding(3);
            this.lblPrefixGetFunction.Name = "lblPrefixGetFunction";
            this.lblPrefixGetFunction.Size = new System.Drawing.Size(144, 18);
            this.lblPrefixGetFunction.TabIndex = 2;
            this.lblPrefixGetFunction.Text = "Add Prefix to Get Funtions:";
            // 
            // lblPrefixSetFunction
            // 
            this.lblPrefixSetFunction.AutoSize = true;
            this.lblPrefixSetFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblPrefixSetFunction.Location = new System.Drawing.Point(343, 31);
            this.lblPrefixSetFunction.Margin = new System.Windows.Forms.Padding(3);
            this.lblPrefixSetFunction.Name = "lblPrefixSetFunction";
            this.lblPrefixSetFunction.Size = new System.Drawing.Size(148, 18);
            this.lblPrefixSetFunction.TabIndex = 3;
            this.lblPrefixSetFunction.Text = "Add Prefix to Set Funtions:";
            // 
            // txtPrefixClass
            // 
            this.txtPrefixClass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPrefixClass.Location = new System.Drawing.Point(154, 0);
            this.txtPrefixClass.Margin = new System.Windows.Forms.Padding(4, 0, 16, 8);
            this.txtPrefixClass.MaxLength = 50;
            this.txtPrefixClass.MinimumSize = new System.Drawing.Size(4, 24);
            this.txtPrefixClass.Name = "txtPrefixClass";
            this.txtPrefixClass.Size = new System.Drawing.Size(170, 24);
            this.txtPrefixClass.TabIndex = 0;
            this.txtPrefixClass.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtPrefixClass_PreviewKeyDown);
            this.txtPrefixClass.Validated += new System.EventHandler(this.txtPrefixClass_Validated);
            // 
            // txtPrefixGetFunction
            // 
            this.txtPrefixGetFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPrefixGetFunction.Location = new System.Drawing.Point(154, 28);
            this.txtPrefixGetFunction.Margin = new System.Windows.Forms.Padding(4, 0, 16, 4);
            this.txtPrefixGetFunction.MaxLength = 50;
            this.txtPrefixGetFunction.MinimumSize = new System.Drawing.Size(4, 24);
            this.txtPrefixGetFunction.Name = "txtPrefixGetFunction";
            this.txtPrefixGetFunction.Size = new System.Drawing.Size(170, 24);
            this.txtPrefixGetFunction.TabIndex = 2;
            this.txtPrefixGetFunction.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtPrefixGetFunction_PreviewKeyDown);
            this.txtPrefixGetFunction.Validated += new System.EventHandler(this.txtPrefixGetFunction_Validated);
            // 
            // txtPrefixSetFunction
            // 
            this.txtPrefixSetFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPrefixSetFunction.Location = new System.Drawing.Point(498, 28);
            this.txtPrefixSetFunction.Margin = new System.Windows.Forms.Padding(4, 0, 16, 4);
            this.txtPrefixSetFunction.MaxLength = 50;
            this.txtPrefixSetFunction.MinimumSize = new System.Drawing.Size(4, 24);
            this.txtPrefixSetFunction.Name = "txtPrefixSetFunction";
            this.txtPrefixSetFunction.Size = new System.Drawing.Size(171, 24);
            this.txtPrefixSetFunction.TabIndex = 3;
            this.txtPrefixSetFunction.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtPrefixSetFunction_PreviewKeyDown);
            this.txtPrefixSetFunction.Validated += new System.EventHandler(this.txtPrefixSetFunction_Validated);
            // 
            // txtPrefixFunction
            // 
            this.txtPrefixFunction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtPrefixFunction.Location = new System.Drawing.Point(498, 0);
            this.txtPrefixFunction.Margin = new System.Windows.Forms.Padding(4, 0, 16, 8);
            this.txtPrefixFunction.MaxLength = 50;
            this.txtPrefixFunction.MinimumSize = new System.Drawing.Size(4, 24);
            this.txtPrefixFunction.Name = "txtPrefixFunction";
            this.txtPrefixFunction.Size = new System.Drawing.Size(171, 24);
            this.txtPrefixFunction.TabIndex = 1;
            this.txtPrefixFunction.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.txtPrefixFunction_PreviewKeyDown);
            this.txtPrefixFunction.Validated += new System.EventHandler(this.txtPrefixFunction_Validated);
            // 
            // errorPre
            // 
            this.errorPre.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.errorPre.ContainerControl = this;
            // 
            // AdvancedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tlpContent);
            this.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "AdvancedView";
            this.Size = new System.Drawing.Size(685, 285);
            this.tlpContent.ResumeLayout(false);
            this.tlpContent.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.lplPreSetFunction.ResumeLayout(false);
            this.lplPreSetFunction.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPre)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel tlpContent;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel lplPreSetFunction;
        private System.Windows.Forms.Label lblPrefixClass;
        private System.Windows.Forms.Label lblPrefixFunction;
        private System.Windows.Forms.Label lblPrefixGetFunction;
        private System.Windows.Forms.Label lblPrefixSetFunction;
        private System.Windows.Forms.TextBox txtPrefixClass;
        private System.Windows.Forms.TextBox txtPrefixGetFunction;
        private System.Windows.Forms.TextBox txtPrefixSetFunction;
        private System.Windows.Forms.TextBox txtPrefixFunction;
        private System.Windows.Forms.ErrorProvider errorPre;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.CheckBox cbDotNetAssemblyTry;
        private System.Windows.Forms.CheckBox cbDotNetAssembly;
        private System.Windows.Forms.CheckBox cbNumber;
        private System.Windows.Forms.CheckBox cbPreNames;

    }
}
