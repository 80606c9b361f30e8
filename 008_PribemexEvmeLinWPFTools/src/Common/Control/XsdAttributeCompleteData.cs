/*
 * Supplies one attribute entry for an AvalonEdit completion list, built from an XsdAttributeModel.
 * It shows the attribute name with an event or property icon and, on completion, inserts name=""
 * with the caret between the quotes. When the model lists enum values, it then asks the
 * XsdCompletionTool to open a second list of those values.
 */
using System;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using ICSharpCode.AvalonEdit.CodeCompletion;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XsdAttributeCompleteData : ICompletionData
    {
        private XsdAttributeModel _model;

        private XsdCompletionTool _xsdCompletionTool;

        public XsdAttributeCompleteData(XsdAttributeModel model, XsdCompletionTool xsdCompletionTool)
        {
            _model = model;
            _xsdCompletionTool = xsdCompletionTool;
        }

        public ImageSource Image
        {
            get
            {
                ImageSource imageSource;
                // Only a DataType of exactly "Event" gets the event icon; any other value, null
                // included, gets the property icon. Each read builds a new BitmapImage.
                if (_model.DataType == "Event")
                {
                    imageSource = new BitmapImage(new Uri(@"/Pribemex.EvmeLin.WPFTools;component/Common/Control/TextEditor/Editor/XmlEditor/Images/Event.png", UriKind.RelativeOrAbsolute));
                }
                else
                {
                    imageSource = new BitmapImage(new Uri(@"/Pribemex.EvmeLin.WPFTools;component/Common/Control/TextEditor/Editor/XmlEditor/Images/Property.png", UriKind.RelativeOrAbsolute));
                }

                return imageSource;
            }
        }

        public string Text
        {
            get { return _model.Name; }
        }

        public object Content
        {
            get
            {
                return _model.Name;
            }
        }

        /// <summary>
        /// Neither is set in this class, so Description stays null and Priority stays 0.
        /// </summary>
        public object Description { get; private set; }

        public double Priority { get; private set; }

        public void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs)
        {
            textArea.Document.Replace(completionSegment, Text + "=\"\"");
            // Assumes the caret sits right after the inserted text; stepping back one puts it
            // before the closing quote of name="".
            textArea.Caret.Offset = textArea.Caret.Offset - 1;
            // EnumItems must not be null, since Count is read directly.
            if (_model.EnumItems.Count > 0)
            {
                _xsdCompletionTool.ShowEnumsAutocomplete(_model.EnumItems, null);
            }
        }
    }
}
