using System;
using ICSharpCode.AvalonEdit.CodeCompletion;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Document;
using System.Windows.Media.Imaging;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XsdEnumCompleteData : ICompletionData
    {
        private string _text;
        private object _content;
        private object _description;
        private double _priority;

        public XsdEnumCompleteData(XsdEnumModel model)
        {
            this.Text = model.Value;
            this.Content = model.Text;
        }

        /// <summary>
        /// Get the custom image
        /// </summary>
        public ImageSource Image
        {
            get
            {
                return new BitmapImage(new Uri(@"/Pribemex.EvmeLin.WPFTools;component/Common/Control/TextEditor/Editor/XmlEditor/Images/Enum.png", UriKind.RelativeOrAbsolute));
            }
        }

        /// <summary>
        /// The text of item
        /// </summary>
        public string Text
        {
            get { return _text; }
            private set { _text = value; }
        }

        /// <summary>
        /// The content of item
        /// </summary>
        public object Content
        {
            get { return _content; }
            private set { _content = value; }
        }


        /// <summary>
        /// The tip text of item
        /// </summary>
        public object Description
        {
            get { return _description; }
            private set { _description = value; }
        }


        /// <summary>
        /// The priority of item
        /// </summary>
        public double Priority
        {
            get { return _priority; }
            private set { _priority = value; }
        }

        /// <summary>
        /// when press tab,insert the text
        /// </summary>
        /// <param name="textArea"></param>
        /// <param name="completionSegment"></param>
        /// <param name="insertionRequestEventArgs"></param>
        public void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
        {
            string text = this.Text;

            textArea.Document.Replace(completionSegment, text);
            textArea.Document.CreateAnchor(textArea.Caret.Offset);
            textArea.Caret.Offset = textArea.Caret.Offset + 1;
        }
    }
}
