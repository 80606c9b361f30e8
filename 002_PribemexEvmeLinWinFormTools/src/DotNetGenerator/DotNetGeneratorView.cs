/*
 * Builds one view model from the map of target files and the default target, shares it with the
 * import, advanced and preview child views through data binding, and ties each expand button to
 * the flag that shows its section. A 200 ms timer keeps polling the child views for errors, shows
 * the first one, and enables Import only when there are no errors and the preview tree has nodes.
 * Import writes objects from the first preview root node, puts the results in PBLFile and SRUFile,
 * and closes the form. Every close saves settings and stops the timer.
 */
using Pribemex.EvmeLin.WinFormTools.Common;
using Pribemex.EvmeLin.WinFormTools.Common.Control;
using Pribemex.EvmeLin.WinFormTools.DotNetGenerator.UserContorl;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    public partial class DotNetGeneratorView : Form
    {
        /// <summary>
        /// Created in the constructor and filled before InitDataBinding, because all bindings read
        /// from it.
        /// </summary>
        private DotNetGeneratorViewModel viewModel;

        /// <summary>
        /// Set only after an import writes at least one file; after Cancel both stay null.
        /// </summary>
        public string PBLFile { get; set; }
        public string SRUFile { get; set; }

        /// <summary>
        /// Hooked to FormClosed in the constructor, so it runs on every close, Cancel included.
        /// </summary>
        public void View_Closed(object sender, FormClosedEventArgs arg)
        {
            DotNetSettings.Save();

            timerImport.Stop();
        }

        /// <summary>
        /// dictString must not be null, since its keys become PBTFileNames. The timer starts before
        /// the view model exists, but a Windows Forms timer ticks through the message loop, so no
        /// tick runs until the constructor has returned.
        /// </summary>
        public DotNetGeneratorView(Dictionary<string, string[]> dictString, string strDefaultPBT)
        {
          
            SizeGripStyle = SizeGripStyle.Show;
           
  
            InitializeComponent();

            timerImport.Start();
            this.FormClosed += new FormClosedEventHandler(View_Closed);

            viewModel = new DotNetGeneratorViewModel();
            viewModel.DefaultPBTPath = strDefaultPBT;
            viewModel.PBDirectory = dictString;
            viewModel.PBTFileNames = dictString.Keys.ToArray();
          

            // InitDataBinding must come after the view model's properties are set, and InitEvent
            // after the bindings.
            InitStyle();
            InitDataBinding();
            InitLang();
            InitEvent();
        }
   
        private void InitEvent()
        {
            importView.InitSelectItem();
        }



        private void InitStyle()
        {
            this.TopLevel = true;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.AcceptButton = btImport;
            this.CancelButton = btCancel;

            // Clamps the height to the working area of the screen that holds the form.
            Rectangle r = Screen.GetWorkingArea(this);
            if (this.Height >= r.Height) {
                this.Height = r.Height;
            }
        }

        private void InitDataBinding()
        {
            advancedView.InitDataBinding(viewModel);
            importView.InitDataBinding(viewModel);
            previewView.InitDataBinding(viewModel);

            // Two-way bindings push each toggle to the view model at once; the section Visible
            // bindings below read the same flags.
            this.rdbImport.DataBindings.Add("IsChecked", viewModel, "IsImport",
                true, DataSourceUpdateMode.OnPropertyChanged);
            this.rdbAdvanced.DataBindings.Add("IsChecked", viewModel, "IsAdvanced",
                true, DataSourceUpdateMode.OnPropertyChanged);
            this.rdbSelect.DataBindings.Add("IsChecked", viewModel, "IsSelect",
                true, DataSourceUpdateMode.OnPropertyChanged);
            this.importView.DataBindings.Add("Visible", viewModel, "IsImport");
            this.advancedView.DataBindings.Add("Visible", viewModel, "IsAdvanced");
            this.previewView.DataBindings.Add("Visible", viewModel, "IsSelect");
            this.tlpErrorAssembly.DataBindings.Add("Visible", viewModel, "IsMessageShow");
            // The top error strip is visible when IsErrorHidden is true, which the timer sets
            // whenever errors exist.
            this.tlpTop.DataBindings.Add("Visible", viewModel, "IsErrorHidden");
            this.lblError.DataBindings.Add("Text", viewModel, "Error");
        }

        private void InitLang()
        {
            this.Text = DotNetGeneratorLang.Title;
            this.lblExplain.Text = DotNetGeneratorLang.ExplainTitle;
            this.rdbImport.Text = DotNetGeneratorLang.ImportSourceTitle;
            this.rdbAdvanced.Text = DotNetGeneratorLang.SettingTitle;
            this.rdbSelect.Text = DotNetGeneratorLang.SelectTitle;
            this.lkbError.Text = DotNetGeneratorLang.FailedLabel;

            this.btImport.Text = DotNetGeneratorLang.ImportButton;
            this.btCancel.Text = DotNetGeneratorLang.CanCelButton;
            this.btnHelp.Text = DotNetGeneratorLang.HelpButton;
        }

        #region ButtonEvent

        private void btImport_Click(object sender, EventArgs e)
        {
            try
            {
                // Assumes PreTreeView has at least one node; the timer enables Import only then.
                // Any exception appears in a message box and the dialog stays open.
                TreeNode rootNode = viewModel.PreTreeView[0];
                PBUserObjectContext context = new PBUserObjectContext(rootNode);
                IList<string> listFile = context.WriteAllUserObject(viewModel);
                if (listFile.Count > 0)
                {
                    // For example, written files a.sru and b.sru give "a.sru;b.sru".
                    SRUFile = String.Join(";", listFile);
                    PBLFile = viewModel.SelectPBLFile;
                    Close();
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, DotNetGeneratorLang.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void timerImport_Tick(object sender, EventArgs e)
        {
            // Import errors are gathered before advanced ones, so an import error is the one
            // shown.
            List<string> listError = new List<string>();
            importView.GetErrors(ref listError);
            advancedView.GetErrors(ref listError);

            if (listError.Count > 0)
            {
                viewModel.IsErrorHidden = true;
                viewModel.Error = listError[0];
                btImport.Enabled = false;

                // Grows the top row to fit wrapped error text, never below 30 pixels.
                if (lblError.Height > 30)
                {
                    tlpTop.Height = lblError.Height;
                }
                else
                {
                    tlpTop.Height = 30;
                }
            }
            else
            {
                viewModel.IsErrorHidden = false;
                viewModel.Error = "";

                if (viewModel.PreTreeView == null || viewModel.PreTreeView.Count == 0)
                {
                    btImport.Enabled = false;
                    // Clears the label directly as well as through the bound Error property.
                    this.lblError.Text = "";
                }
                else
                {
                    btImport.Enabled = true;
                    this.lblError.Text = "";
                }
            }

        }


        private void lkbError_Click(object sender, EventArgs e)
        {

        }

        private void lkbError_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The timer is paused while the modal failed-assembly list is open and restarted once
            // it closes.
            timerImport.Stop();
            var errorContext = new DotNetErrorContextView(viewModel.AssemblyErrorTreeView);
            errorContext.ShowDialog(this);
            errorContext.Dispose();
            timerImport.Start();
        }
        #endregion

        #region Help
        private void btnHelp_Click(object sender, EventArgs e)
        {
            Common.PBHelpDialogHelper.HelpDialog(Common.HelpDialogEnum.DotNetGenerator);
        }

        private void DotNetGeneratorView_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so F1 reaches the form even when a child control has focus.
            if (e.KeyData == (Keys)Shortcut.F1)
            {
                Common.PBHelpDialogHelper.HelpDialog(Common.HelpDialogEnum.DotNetGenerator);
            }
        }
        #endregion
    }
}
