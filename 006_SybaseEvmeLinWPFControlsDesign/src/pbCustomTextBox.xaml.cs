/*
 * Text box that writes its Text binding back to the source when Enter is pressed or when it loses
 * keyboard or logical focus, and selects all its text when it gains keyboard focus. Writes on
 * focus loss are skipped while EditorResources.Instance.bShowingError is set, so leaving the box
 * while an error is shown does not push the value.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace Sybase.EvmeLin.WPF.Controls.Design
{
    public partial class PBCustomTextBox : TextBox
    {
        public PBCustomTextBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Does nothing if the sender is not a TextBox or its Text has no binding.
        /// </summary>
        private void UpdateBindingSource(TextBox textBox)
        {
            if (textBox != null)
            {
                BindingExpression exp = textBox.GetBindingExpression(TextBox.TextProperty);
                if (exp != null)
                {
                    exp.UpdateSource();
                }
            }
        }

        private void textBoxKeyDown(object sender, KeyEventArgs e)
        {
            // Only Return is handled; after other keys the source stays as it was until focus
            // moves.
            if (e.Key == Key.Return)
            {
                UpdateBindingSource(sender as TextBox);
            }
        }

        private void textBoxLostKBFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            if (!EditorResources.Instance.bShowingError)
            {
                UpdateBindingSource(sender as TextBox);
            }
        }

        private void textBoxGotKBFocus(object sender, KeyboardFocusChangedEventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                tb.SelectAll();
            }
        }
     
        private void textBoxLostFocus(object sender, RoutedEventArgs e)
        {
            if (!EditorResources.Instance.bShowingError)
            {
                UpdateBindingSource(sender as TextBox);
            }
        }
    }
}
