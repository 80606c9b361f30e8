/*
 * Lets the user choose a .NET library file, a runtime and destination files, and keeps these
 * controls in step with a DotNetGeneratorViewModel. The constructor only builds the controls and
 * wires events. InitDataBinding must run next to attach the view model; InitSelectItem, the radio
 * handlers and the browse button all dereference _viewModel, so they only work after that call.
 * Values reach the view model through bindings, the browse button and TargetChecked. Source-file
 * errors come back the other way, through the OnSrcDllError event into the error provider.
 */
using Pribemex.EvmeLin.WinFormTools.Common;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator.UserContorl
{
    internal partial class ImportView : UserControl
    {
        /// <summary>
        /// Null until InitDataBinding runs; every handler that reads or writes the view model
        /// depends on it being set.
        /// </summary>
        private DotNetGeneratorViewModel _viewModel;

        /// <summary>
        /// 构造函数里面创建界面控件。
        /// </summary>
        public ImportView()
        {
            // The controls must exist before InitEvent attaches handlers and InitLang replaces the
            // designer's label captions.
            InitializeComponent();
            this.InitEvent();
            this.InitSytle();
            this.InitLang();
        }

        //初始化本地语言
        private void InitLang()
        {
            this.lblSrcDLL.Text = DotNetGeneratorLang.SourceDllTitle;
            this.lblDestPBT.Text = DotNetGeneratorLang.DestinationPBTTitle;
            this.lblDestPBL.Text = DotNetGeneratorLang.DestinationPBLTitle;
        }

        /// <summary>
        /// 初始化当前窗体或者控件的样式。
        /// </summary>
        private void InitSytle()
        {
        }

        /// <summary>
        /// 初始化当前窗体或者控件的事件
        /// </summary>
        private void InitEvent()
        {
            this.tbSrcDLL.PreviewKeyDown += this.tbSrcDLL_PreviewKeyDown;
            this.tbSrcDLL.MouseHover += this.tbSrcDLL_MouseHover;
        }

        /// <summary>
        /// 窗体Layout绑定界面显示的数据。
        /// </summary>
        public void InitDataBinding(DotNetGeneratorViewModel viewModel)
        {
            this._viewModel = viewModel;

            // The view model reports source-file errors through this event; an empty or null
            // message clears the error icon.
            this._viewModel.OnSrcDllError += this.FileNameValidation;

            // Checking a button here raises its CheckedChanged, which runs TargetChecked and
            // writes a new AssemblyContext and the same TargetNetType back. The text box has no
            // binding yet, so TargetChecked skips its WriteValue. If TargetNetType is neither
            // value, no button is checked.
            if (this._viewModel.TargetNetType == TargetNetType.Framework) { this.rbtFramework.Checked = true; }
            else if (this._viewModel.TargetNetType == TargetNetType.Core) { this.rbtCore.Checked = true; }

            // Uses the default update mode, so typed text reaches FileName only on validation, or
            // when the Enter handler or TargetChecked calls WriteValue.
            this.tbSrcDLL.DataBindings.Add("Text", viewModel, "FileName");
            // The PBL list source is itself bound, so it follows the view model's PBLFileNames
            // property, while the PBT list below is assigned once.
            this.cbDestPBL.DataBindings.Add("DataSource", viewModel, "PBLFileNames");
            // OnPropertyChanged pushes each new selection to SelectPBLFile at once, instead of
            // waiting for validation.
            this.cbDestPBL.DataBindings.Add("SelectedValue", viewModel, "SelectPBLFile", true, DataSourceUpdateMode.OnPropertyChanged);
            this.cbDestPBT.DataSource = viewModel.PBTFileNames;
            this.cbDestPBT.DataBindings.Add("SelectedValue", viewModel, "SelectPBTFile", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        /// <summary>
        /// 初始化界面控件默认被选择的值。
        /// </summary>
        public void InitSelectItem()
        {
            // FindString matches the start of an item, ignoring case, and returns -1 when nothing
            // matches, which leaves the PBT box with no selection.
            this.cbDestPBT.SelectedIndex = this.cbDestPBT.FindString(this._viewModel.DefaultPBTPath);
        }

        /// <summary>
        /// Shows or clears the error icon beside the source text box. While an error is shown, the
        /// 16-pixel right margin makes room for the icon inside the table cell; clearing restores
        /// the designer's margin.
        /// </summary>
        public void FileNameValidation(string str)
        {
            this.errorFileName.SetError(this.tbSrcDLL, str);
            if (string.IsNullOrEmpty(str))
            {
                this.tbSrcDLL.Margin = new Padding(6, 1, 0, 0);
            }
            else
            {
                this.tbSrcDLL.Margin = new Padding(6, 1, 16, 0);
            }
        }

        /// <summary>
        /// 点击选择.NET DLL文件按钮。
        /// </summary>
        private void btSelectDll_Click(object sender, EventArgs e)
        {
            var dialog = new Common.PBOpenFileDialog();
            dialog.Title = DotNetGeneratorLang.Title;
            dialog.Filter = "dll Library(*.dll)|*.dll";

            try
            {
                // Returns false on cancel. A dialog failure throws and is caught below, so it ends
                // up in the warning box instead of escaping the click handler.
                bool? dialogResult = dialog.ShowDialog();
                if (!dialogResult.HasValue || !dialogResult.Value) { return; }
                var filename = dialog.FileName;
                // Sets the view model directly, so the text box shows the new path only through
                // its binding.
                _viewModel.FileName = filename;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DotNetGeneratorLang.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// 获得当前窗体的所有错误消息。
        /// </summary>
        /// <param name="error">错误消息集合。</param>
        public void GetErrors(ref List<string> error)
        {
            // Reads back the message last set by FileNameValidation, so only the source file field
            // is reported; the list is appended to, never cleared.
            var errorMsg = this.errorFileName.GetError(this.tbSrcDLL);
            if (!string.IsNullOrEmpty(errorMsg)) { error.Add(errorMsg); }
        }

        private void tbSrcDLL_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                this.tbSrcDLL.DataBindings["Text"].WriteValue();
                // After the text is pushed to FileName, Enter is marked as a normal input key so
                // the containing form does not process it as a dialog key.
                e.IsInputKey = true;
            }
        }

        private void tbSrcDLL_MouseHover(object sender, EventArgs e)
        {
            this.toolTip.SetToolTip(this.tbSrcDLL, this.tbSrcDLL.Text);
        }

        private void cbDestPBT_MouseHover(object sender, EventArgs e)
        {
            this.toolTip.SetToolTip(this.cbDestPBT, this.cbDestPBT.Text);
        }

        private void cbDestPBL_MouseHover(object sender, EventArgs e)
        {
            this.toolTip.SetToolTip(this.cbDestPBL, this.cbDestPBL.Text);
        }

        private void cbDestPBT_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            string strItemText = this.cbDestPBT.Items[e.Index].ToString();
            SizeF sizeText = e.Graphics.MeasureString(strItemText, e.Font);
            e.Graphics.DrawString(strItemText, e.Font, Brushes.Black, e.Bounds);

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                // The tooltip appears only for the selected item, and only when its measured text
                // is wider than the row. It is placed just beyond the row's bottom-right corner.
                if (sizeText.Width > e.Bounds.Width)
                {
                    this.toolTip.Show(strItemText, this.cbDestPBT, e.Bounds.X + e.Bounds.Width, e.Bounds.Y + e.Bounds.Height);
                }
            }
            e.DrawFocusRectangle();
        }

        private void rbtFramework_CheckedChanged(object sender, EventArgs e)
        {
            var targetRadio = sender as RadioButton;
            // Unchecking the other button also raises CheckedChanged; acting only on the checked
            // one runs TargetChecked once per switch.
            if (targetRadio.Checked)
            {
                this.TargetChecked();
            }
        }

        private void rbtCore_CheckedChanged(object sender, EventArgs e)
        {
            var targetRadio = sender as RadioButton;
            if (targetRadio.Checked)
            {
                this.TargetChecked();
            }
        }

        /// <summary>
        /// Builds a new assembly context matching the checked button on every switch and records
        /// the matching TargetNetType.
        /// </summary>
        public void TargetChecked()
        {
            if (this.rbtFramework.Checked)
            {
                this._viewModel.AssemblyContext = new AssemblyContextFramework();
                this._viewModel.TargetNetType = TargetNetType.Framework;
            }
            else if (this.rbtCore.Checked)
            {
                this._viewModel.AssemblyContext = new AssemblyContextCore();
                this._viewModel.TargetNetType = TargetNetType.Core;
            }
            // This guard matters during InitDataBinding, which checks a button before the Text
            // binding exists. Once the binding exists, the current text is written to FileName
            // again, so the view model receives it after the context has changed.
            if (this.tbSrcDLL.DataBindings.Count > 0)
            {
                this.tbSrcDLL.DataBindings["Text"].WriteValue();
            }
        }

        private void lblSrcDLL_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            var alt = e.Alt;
        }
    }
}
