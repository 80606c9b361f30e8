/*
 * Represents one element name in the AvalonEdit completion list. When chosen, it inserts an
 * opening and closing tag pair for that name and leaves the caret between the tags.
 */
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XsdElementCompleteData : ICompletionData
    {
        private XsdElementModel model;
        public XsdElementCompleteData(XsdElementModel model)
        {
            this.model = model;
        }

        public System.Windows.Media.ImageSource Image
        {
            get
            {
                // A new BitmapImage is created on every read, from a pack URI into this assembly's
                // resources.
                return new BitmapImage(new Uri("/Pribemex.EvmeLin.WPFTools;component/Common/Control/TextEditor/Editor/XmlEditor/Images/Element.png", UriKind.RelativeOrAbsolute));
            }
        }

        public string Text
        {
            get
            {
                return model.Name;
            }
        }

        public object Content
        {
            get
            {
                return Text;
            }
        }

        /// <summary>
        /// Never assigned in this class, so Description stays null and Priority stays 0.
        /// </summary>
        public object Description
        {
            get; private set;
        }

        public double Priority
        {
            get; private set;
        }

        public void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
        {
            string Replace = "";
            // Default insertion: for the name Tab this is Tab></Tab>, 10 characters. The caret
            // then moves back 1+3+2 = 6, which leaves it just after the '>' of the opening tag.
            Replace = Text + "></" + Text + ">";
            if (insertionRequestEventArgs is KeyEventArgs)
            {
                KeyEventArgs args = insertionRequestEventArgs as KeyEventArgs;
                if (args.Key == Key.OemPeriod)
                {
                    if (args.KeyboardDevice.Modifiers == ModifierKeys.Shift)
                    {
                        // Shift+period types '>' itself, so that character is left out here.
                        // Tab</Tab> is 9 characters, and the same 6-step move puts the caret right
                        // after Tab, where the typed '>' is then inserted.
                        Replace = Text + "</" + Text + ">";
                    }
                }                
            }
            textArea.Document.Replace(completionSegment, Replace);
            // The step size depends only on the closing tag's length, which is why both variants
            // must end with exactly "</" + Text + ">".
            textArea.Caret.Offset -= 1 + Text.Length + 2;
        }
    }
}
