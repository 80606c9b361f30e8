/*
 * Completion popup for the XML editor. For each key it decides whether to insert the selected
 * item, close without inserting, or leave the list open, and then passes the key on to the base
 * window.
 */
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Editing;
using System.Windows.Input;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XmlEditorCompletionWindow : CompletionWindow
    {
        public XmlEditorCompletionWindow(TextArea textArea) : base(textArea)
        {

        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Key key = e.Key;
            switch (key)
            {
                // These keys insert the current selection, close the popup, and still reach the
                // base handler below.
                case Key.Oem4:
                //Sign [

                case Key.Oem6:
                //Sign ]

                case Key.Space:
                    CompletionList.RequestInsertion(e);
                    Close();
                    break;
                // Dismisses the list with nothing inserted.
                case Key.Oem2:
                //Sign /
                    Close();
                    break;
                // Shift+comma inserts the selection and closes; plain comma leaves the list open.
                case Key.OemComma:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                    {
                        CompletionList.RequestInsertion(e);
                        Close();
                    }
                    break;
                // The key is marked handled only when nothing is selected, which stops the base
                // window from acting on it.
                case Key.OemEnlw:
                    if (CompletionList.SelectedItem == null)
                    {
                        Close();
                        e.Handled = true;
                    }
                    break;
                // XsdElementCompleteData.Complete recognizes this Shift+period event and leaves
                // out the '>' it would otherwise add.
                case Key.OemPeriod:
                    if (e.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                    {
                        CompletionList.RequestInsertion(e);
                        Close();
                    }
                    break;
                case Key.Back:
                    // Closes when the backspace removes the only typed character, for example
                    // StartOffset 10 and EndOffset 11.
                    if (StartOffset + 1 == EndOffset)
                    {
                        Close();
                    }
                    break;
            }
            base.OnKeyDown(e);
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            // Adds nothing; text input goes straight to the base window.
            base.OnTextInput(e);
        }
    }
}
