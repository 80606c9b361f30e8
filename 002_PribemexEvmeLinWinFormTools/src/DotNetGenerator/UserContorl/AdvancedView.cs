/*
 * Lets the user edit the advanced generation options and pushes them into a shared
 * DotNetGeneratorViewModel. The four checkboxes are two-way data-bound, so each click updates the
 * view model at once. The four prefix text boxes are copied in once. They are written back only
 * after passing the naming rule, either when the box is validated or when Enter is pressed. A
 * rejected prefix stays in its box with an error icon, and the owner can collect those messages
 * through GetErrors. InitDataBinding must run once after construction, before any prefix is
 * edited.
 */
using Pribemex.EvmeLin.WinFormTools.Common.Control;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator.UserContorl
{
    public partial class AdvancedView : UserControl
    {
        #region 成员变量
        /// <summary>
        /// Set by InitDataBinding; the prefix handlers dereference it, so editing a prefix before
        /// that call fails with a null reference.
        /// </summary>
        private DotNetGeneratorViewModel viewModel;
        #endregion

        public AdvancedView()
        {
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites the designer's captions on
            // controls that only exist once that call has created them.
            InitLang();
        }
        public void InitDataBinding(DotNetGeneratorViewModel viewModel)
        {
            this.viewModel = viewModel;
            // Prefixes are copied, not bound, so later changes in the view model do not reach
            // these boxes, and typed text reaches the view model only through the Validated and
            // Enter handlers below.
            this.txtPrefixClass.Text = viewModel.PrefixClass;
            this.txtPrefixFunction.Text = viewModel.PrefixFunction;
            this.txtPrefixGetFunction.Text = viewModel.PrefixGetFunction;
            this.txtPrefixSetFunction.Text = viewModel.PrefixSetFunction;

            // OnPropertyChanged writes each click to the view model at once instead of waiting for
            // the checkbox to lose focus; adding a second binding to the same control property
            // throws, so this method is meant to be called only once.
            cbNumber.DataBindings.Add("Checked", viewModel, "IsDistingObject", false, DataSourceUpdateMode.OnPropertyChanged);
            cbPreNames.DataBindings.Add("Checked", viewModel, "IsArgumentPrefix", false, DataSourceUpdateMode.OnPropertyChanged);
            cbDotNetAssembly.DataBindings.Add("Checked", viewModel, "IsPackAgeObject", false, DataSourceUpdateMode.OnPropertyChanged);
            cbDotNetAssemblyTry.DataBindings.Add("Checked", viewModel, "IsTryCatch", false, DataSourceUpdateMode.OnPropertyChanged);

            // Enabled follows the same flag as cbDotNetAssembly, so the try-catch option can only
            // be changed while that option is on; its checked value is left as it is when it
            // becomes disabled.
            cbDotNetAssemblyTry.DataBindings.Add("Enabled", viewModel, "IsPackAgeObject", false, DataSourceUpdateMode.Never);
        }
        private void InitLang()
        {
            lblPrefixClass.Text = DotNetGeneratorLang.ObjectPrefixTextBox;
            lblPrefixFunction.Text = DotNetGeneratorLang.FunctionPrefixTextBox;
            lblPrefixGetFunction.Text = DotNetGeneratorLang.GetFunctionPrefixTextBox;
            lblPrefixSetFunction.Text = DotNetGeneratorLang.SetFunctionPrefixTextBox;
            cbPreNames.Text = DotNetGeneratorLang.ArgumentPrefixCheckBox;
            cbNumber.Text = DotNetGeneratorLang.ObjectNumbelCheckBox;
            cbDotNetAssembly.Text = DotNetGeneratorLang.DotNetAssemblyCheckBox;
            cbDotNetAssemblyTry.Text = DotNetGeneratorLang.TryCatchCheckBox;
        }

        #region 命名规则验证
        public bool ValidationNamingRule(Control control)
        {
            string text = control.Text;
            // A prefix must start with an ASCII letter followed by letters, digits or underscores:
            // "of_" and "uo1" pass, while "1uo", "u-o" and an empty box fail, so a prefix can
            // never be cleared to nothing.
            bool result = System.Text.RegularExpressions.Regex.IsMatch(text, @"^[a-zA-Z][a-zA-Z0-9_]*$");
            if (!result)
            {
                // The two resource texts are joined and used as a format string, with the rejected
                // text supplied as argument {0}.
                string message = DotNetGeneratorLang.NamingRuleMessageBox + DotNetGeneratorLang.NamingRuleToolTip;
                errorPre.SetError(control, string.Format(message, text));
            }
            else
            {
                // An empty string removes the icon, which is also what GetErrors treats as no
                // error.
                errorPre.SetError(control, "");
            }

            return result;
        }
        /// <summary>
        /// Appends the current error text of each prefix box in the fixed order object, function,
        /// get, set; the list must already exist. Only boxes that were checked and failed
        /// contribute, so a box never validated adds nothing.
        /// </summary>
        public void GetErrors(ref List<string> error)
        {
            string err1 = errorPre.GetError(this.txtPrefixClass);
            if (!string.IsNullOrEmpty(err1))
            {
                error.Add(err1);
            }
            string err2 = errorPre.GetError(this.txtPrefixFunction);
            if (!string.IsNullOrEmpty(err2))
            {
                error.Add(err2);
            }
            string err3 = errorPre.GetError(this.txtPrefixGetFunction);
            if (!string.IsNullOrEmpty(err3))
            {
                error.Add(err3);
            }
            string err4 = errorPre.GetError(this.txtPrefixSetFunction);
            if (!string.IsNullOrEmpty(err4))
            {
                error.Add(err4);
            }
        }
        #endregion

        #region 界面事件
        private void txtPrefixFunction_Validated(object sender, EventArgs e)
        {
            TextBox textbox = sender as TextBox;
            // On failure the view model keeps its previous prefix while the box still shows the
            // rejected text and the error icon.
            if (ValidationNamingRule(textbox))
                viewModel.PrefixFunction = textbox.Text;
        }

        private void txtPrefixGetFunction_Validated(object sender, EventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (ValidationNamingRule(textbox))
                viewModel.PrefixGetFunction = textbox.Text;
        }

        private void txtPrefixSetFunction_Validated(object sender, EventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (ValidationNamingRule(textbox))
                viewModel.PrefixSetFunction = textbox.Text;
        }

        private void txtPrefixClass_Validated(object sender, EventArgs e)
        {
            TextBox textbox = sender as TextBox;
            if (ValidationNamingRule(textbox))
                viewModel.PrefixClass = textbox.Text;
        }
        private void txtPrefixClass_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking Enter as an input key sends it to the text box instead of letting the
                // form treat it as a dialog key. The prefix is then checked and stored without
                // leaving the box, exactly as the Validated handler does.
                e.IsInputKey = true;
                TextBox textbox = sender as TextBox;
                if (ValidationNamingRule(textbox))
                    viewModel.PrefixClass = textbox.Text;
            }
        }
        private void txtPrefixFunction_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.IsInputKey = true;
                TextBox textbox = sender as TextBox;
                if (ValidationNamingRule(textbox))
                    viewModel.PrefixFunction = textbox.Text;
            }
        }

        private void txtPrefixGetFunction_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.IsInputKey = true;
                TextBox textbox = sender as TextBox;
                if (ValidationNamingRule(textbox))
                    viewModel.PrefixGetFunction = textbox.Text;
            }
        }

        private void txtPrefixSetFunction_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.IsInputKey = true;
                TextBox textbox = sender as TextBox;
                if (ValidationNamingRule(textbox))
                    viewModel.PrefixSetFunction = textbox.Text;
            }
        }
        #endregion
    }
}
