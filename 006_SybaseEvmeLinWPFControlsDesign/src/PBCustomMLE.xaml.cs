using System.Windows;
using System.Windows.Markup;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    /// <summary>
    /// Interaction logic for PBCustomMLE.xaml
    /// </summary>
    public partial class PBCustomMLE : System.Windows.Controls.TextBox
    {
        public PBCustomMLE()
        {
            InitializeComponent();
        }
        /// <summary>
        /// UpdateBindingSource is used when the "LostFocus" of a control has changes which need to go back to the
        /// datacontext.  Like when tabbing through a control, you should see changes reflected immediately
        /// rather than the changes reflected on the original control.
        /// 
        /// What this does is calls the BindingExpression to update the datacontext with the textbox's text.
        /// </summary>
        private void UpdateBindingSource(TextBox editBox)
        {
            if (editBox != null)
            {
                BindingExpression be = editBox.GetBindingExpression(TextBox.TextProperty);
                if (be != null)
                {
                    be.UpdateSource();
                }
            }
        }

        private void editBoxKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                UpdateBindingSource(sender as TextBox);
            }
        }

        private void editBoxLostKBFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (!EditorResources.Instance.bShowingError)
            {
                UpdateBindingSource(sender as TextBox);
            }
        }

        private void editBoxGotKBFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            // When control has keyboard Focus, select its contents (if applicable)
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                tb.SelectAll();
            }
        }
    }
}
