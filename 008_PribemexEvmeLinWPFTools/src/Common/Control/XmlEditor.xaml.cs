/*
 * Wraps an AvalonEdit text editor as an XML editor driven by an XSD schema. SyntaxRule must be
 * assigned before the control loads, because the first Loaded event builds the validation,
 * completion, folding, search and context-menu helpers from those schema settings. While the user
 * types, TextArea_TextEntered removes a matching closing tag when an element becomes self-closing.
 * It also starts background parses of a text snapshot and marshals completion popups back to the
 * UI thread. Public methods jump to validation errors, search, format, save, load and edit the
 * text.
 */
using System.Collections.ObjectModel;
using ICSharpCode.AvalonEdit.Highlighting;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Document;
using System;
using ICSharpCode.AvalonEdit.Editing;
using System.IO;
using ICSharpCode.AvalonEdit.CodeCompletion;
using System.Windows.Documents;
using System.Threading.Tasks;
using System.Text;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public partial class XmlEditor : UserControl
    {
        #region XSD settings

        /// <summary>
        /// Stays null until SyntaxRule is set; XmlEditor_Loaded reads its Settings and Schemas, so
        /// loading the control without a schema throws there.
        /// </summary>
        private XsdReadSettings _xsdReadSettings;
        private ValidationTool _validationError;
        private XsdCompletionTool _xsdCompletionTool;
        private RightMeanTemplet _rightMeanTemplet;
        private SearchReplacePanel _searchPanel;
        /// <summary>
        /// Holds the latest background completion lookup; TextArea_TextEntered starts no new lookup
        /// while this one is still Running.
        /// </summary>
        private Task task;

        /// <summary>
        /// The metadata default is one collection instance shared by every XmlEditor;
        /// XmlEditor_Loaded replaces it with a new per-control collection.
        /// </summary>
        public static readonly DependencyProperty MessageErrorListProperty =
            DependencyProperty.Register("MessageErrorList", typeof(ObservableCollection<XMLErrorModel>), typeof(XmlEditor),
                new PropertyMetadata(new ObservableCollection<XMLErrorModel>()));

        public ObservableCollection<XMLErrorModel> MessageErrorList
        {
            get { return (ObservableCollection<XMLErrorModel>)GetValue(MessageErrorListProperty); }
            set { SetValue(MessageErrorListProperty, value); }
        }

        /// <summary>
        /// Write-only: a null or empty value throws ArgumentNullException; any other value builds
        /// new XsdReadSettings, which XmlEditor_Loaded consumes.
        /// </summary>
        public string SyntaxRule
        {
            set
            {
                if (string.IsNullOrEmpty(value)) throw new ArgumentNullException("Value is NullOrEmppty");
                _xsdReadSettings = new XsdReadSettings(value);
            }
        }

        #endregion

        #region TextChanged Event Handle

        /// <summary>
        /// Bubbling routed event registered under the name "TextChanged"; handlers attach and
        /// detach through the TextChanged CLR event below.
        /// </summary>
        public static readonly RoutedEvent TextChangeEvent =
            EventManager.RegisterRoutedEvent("TextChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(XmlEditor));

        /// <summary>
        /// 字符串改变事件
        /// </summary>
        public event RoutedEventHandler TextChanged
        {
            add { this.AddHandler(TextChangeEvent, value); }
            remove { this.RemoveHandler(TextChangeEvent, value); }
        }

        #endregion

        /// <summary>
        /// Null until the first Loaded event has run.
        /// </summary>
        internal XsdCompletionTool XsdCompletionTool
        {
            get { return _xsdCompletionTool; }
        }

        /// <summary>
        /// Counts Loaded events, which WPF raises again each time the control re-enters a visual
        /// tree.
        /// </summary>
        private int countLoad = 0;

        /// <summary>
        /// Constructed by parent window
        /// </summary>
        public XmlEditor()
        {
            InitializeComponent();
            // Uses AvalonEdit's built-in "XML" highlighting definition.
            textEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("XML");
            this.Loaded += new RoutedEventHandler(XmlEditor_Loaded);
        }

        // Window_Loaded event take over by user control
        public void XmlEditor_Loaded(object sender, RoutedEventArgs e)
        {
            countLoad++;
            // Only the first Loaded event installs the helpers, so folding, the search panel and
            // the TextEntered handler are never attached twice.
            if (countLoad > 1) return;

            // This new collection is the one passed to ValidationTool, so a binding to
            // MessageErrorList sees the list that tool was given.
            MessageErrorList = new ObservableCollection<XMLErrorModel>();
            _validationError = new ValidationTool(this.textEditor, _xsdReadSettings.Settings, MessageErrorList);
            _xsdCompletionTool = new XsdCompletionTool(this.textEditor.TextArea, _xsdReadSettings.Schemas);
            _rightMeanTemplet = new RightMeanTemplet(this.textEditor.TextArea, _xsdReadSettings.Schemas);

            TextArea textArea = textEditor.TextArea;
            FoldingTool.Install(textArea);
            _searchPanel = SearchReplacePanel.Install(textEditor.TextArea);
            // TextEntered fires after the typed text is in the document, so CaretOffset in the
            // handler already points just past the typed character.
            textEditor.TextArea.TextEntered += new TextCompositionEventHandler(TextArea_TextEntered);
            textEditor.Focus();
        }

        /// <summary>
        /// Return the Rightmean Template
        /// </summary>
        /// <returns></returns>
        public ContextMenu GetMenuTeplate()
        {
            // Throws NullReferenceException if called before the control has loaded, because
            // _rightMeanTemplet is only created in XmlEditor_Loaded.
            return this._rightMeanTemplet.GetMenuTeplate();
        }

        /// <summary>
        /// Check whether the position of the cursor is in the attribute custom value,
        /// And the cursor is in the matching Properties Name
        /// </summary>
        /// <param name="attribute"></param>
        /// <returns></returns>
        public bool IsAttributeValue(string attribute, ref ISegment segment)
        {
            // Returns true only when the caret lies inside the value of an attribute whose name
            // equals attribute exactly. Only then is segment set, to the value's range; on every
            // other path it is left unchanged.
            int offset = textEditor.CaretOffset;

            string strXml = textEditor.Text;
            XmlElementInformation xmlElements = XmlHelper.GetFullParentElementPath(strXml, offset);

            if (xmlElements.CaretXmlParse == null) return false;

            if (xmlElements.CaretXmlParse.NodeType == XmlNodeParseType.Element)
            {
                if (xmlElements.CaretElementParse.ElementType == ElementParseType.Attribute)
                {
                    if (xmlElements.CaretElementParse.IsAttributeValue(offset))
                    {
                        string attributeName = textEditor.Document.GetText(xmlElements.CaretElementParse.GetAttributeName());
                        if (attributeName == attribute)
                        {
                            segment = xmlElements.CaretElementParse.GetAttributeValue();
                            if (segment != null)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Check TextEditor event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextArea_TextEntered(object sender, TextCompositionEventArgs e)
        {
            // The catch only covers the synchronous part; exceptions thrown inside the background
            // tasks are not caught here.
            try
            {
                int offset = textEditor.CaretOffset;
                string strXml = textEditor.Text;
                string text = e.Text;

                // Self-closing cleanup. With "<item></item>" and the caret before the first ">",
                // typing "/" gives "<item/></item>" and Text[offset] is '>'. The loop then skips
                // whitespace after that '>' and removes the first following text if it is exactly
                // "</item>".
                if (text == "/")
                {
                    // Makes sure Text[offset] exists before it is read.
                    if (textEditor.Text.Length > offset + 2)
                    {
                        if (textEditor.Text[offset] == '>')
                        {
                            // offset - 1 is the position of the slash just typed.
                            string elementName = XmlHelper.GetElementAtCursor(textEditor.Text, offset - 1);
                            if (!string.IsNullOrWhiteSpace(elementName))
                            {
                                string elementValue = "</" + elementName + ">";
                                // The upper bound keeps Substring(idx, elementValue.Length) inside
                                // the text.
                                for (int idx = offset + 1; idx < textEditor.Text.Length - elementValue.Length + 1; idx++)
                                {
                                    if (!Char.IsWhiteSpace(textEditor.Text[idx]))
                                    {
                                        if (textEditor.Text.Substring(idx, elementValue.Length) == elementValue)
                                        {
                                            textEditor.Document.Remove(idx, elementValue.Length);
                                        }
                                        // Stops at the first non-whitespace character, so a
                                        // closing tag that appears only after other content is
                                        // left in place.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                // if input success. don's repate promptting
                if (_xsdCompletionTool.IsShow)
                {
                    return;
                }

                // Keystrokes that arrive while a previous lookup is running start no lookup of
                // their own, so they produce no popup.
                if (task != null)
                {
                    if (task.Status == TaskStatus.Running)
                    {
                        return;
                    }
                }
                // Records the caret offset on the completion tool before any lookup starts.
                _xsdCompletionTool.Index = offset;

                if (text == " ")
                {
                    // strXml and offset were captured on the UI thread, so the parse works on a
                    // snapshot taken when the key was typed. Dispatcher.Invoke is needed because
                    // the popup must be shown on the UI thread, and it blocks the task until the
                    // popup call returns.
                    this.task = Task.Factory.StartNew(new Action(() =>
                    {
                        XmlElementInformation xmlElements = XmlHelper.GetFullParentElementPath(strXml, offset);
                        if (xmlElements.CaretXmlParse == null) return;

                        if (xmlElements.CaretXmlParse.NodeType == XmlNodeParseType.Element)
                        {
                            // An EndOffset of -1 skips this check. Otherwise, a caret past the end
                            // of the parsed tag means it is outside the element, and no attribute
                            // list is shown.
                            if (xmlElements.CaretXmlParse.EndOffset != -1)
                            {
                                if (offset > xmlElements.CaretXmlParse.EndOffset)
                                {
                                    return;
                                }
                            }

                            // A space offers attribute names only when the caret is not inside an
                            // element name or an attribute.
                            if (xmlElements.CaretElementParse.ElementType == ElementParseType.None)
                            {
                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    _xsdCompletionTool.ShowAttributesAutocomplete(xmlElements);
                                }));
                            }
                        }
                    }));
                }
                else if (text == "=")
                {
                    // "=" offers enumeration values for the attribute at the caret, unless the
                    // caret is already inside that attribute's value.
                    this.task = Task.Factory.StartNew(new Action(() =>
                    {
                        XmlElementInformation xmlElements = XmlHelper.GetFullParentElementPath(strXml, offset);
                        if (xmlElements.CaretXmlParse == null) return;

                        if (xmlElements.CaretXmlParse.NodeType == XmlNodeParseType.Element)
                        {
                            if (xmlElements.CaretElementParse.ElementType == ElementParseType.Attribute)
                            {
                                if (xmlElements.CaretElementParse.IsAttributeValue(offset)) return;

                                this.Dispatcher.Invoke(new Action(() =>
                                {
                                    _xsdCompletionTool.ShowEnumsAutocomplete(xmlElements);
                                }));
                            }
                        }
                    }));
                }
                else if (text == "<")
                {
                    // "<" always asks for the element list and has no null check, so xmlElements
                    // is passed on even when CaretXmlParse is null.
                    this.task = Task.Factory.StartNew(new Action(() =>
                    {
                        XmlElementInformation xmlElements = XmlHelper.GetFullParentElementPath(strXml, offset);
                        this.Dispatcher.Invoke(new Action(() =>
                        {
                            _xsdCompletionTool.ShowElementsAutocomplete(xmlElements);
                        }));
                    }));
                }
                else if (text.Length == 1)
                {
                    // Any other single character starts a lookup only if it is a letter or digit.
                    // Inside an element name it offers elements; inside an attribute name it
                    // offers attributes. Multi-character input starts no lookup.
                    this.task = Task.Factory.StartNew(new Action(() =>
                    {
                        if (Char.IsLetterOrDigit(e.Text[0]))
                        {
                            XmlElementInformation xmlElements = XmlHelper.GetFullParentElementPath(strXml, offset);

                            if (xmlElements.CaretXmlParse == null) return;

                            if (xmlElements.CaretXmlParse.NodeType == XmlNodeParseType.Element)
                            {
                                if (xmlElements.CaretXmlParse.EndOffset != -1)
                                {
                                    if (offset > xmlElements.CaretXmlParse.EndOffset)
                                    {
                                        return;
                                    }
                                }
                                if (xmlElements.CaretElementParse.ElementType == ElementParseType.ElementName)
                                {
                                    this.Dispatcher.Invoke(new Action(() =>
                                    {
                                        _xsdCompletionTool.ShowElementsAutocomplete(xmlElements);
                                    }));
                                }
                                else if (xmlElements.CaretElementParse.ElementType == ElementParseType.Attribute)
                                {
                                    if (xmlElements.CaretElementParse.IsAttributeName(offset))
                                    {
                                        this.Dispatcher.Invoke(new Action(() =>
                                        {
                                            _xsdCompletionTool.ShowAttributesAutocomplete(xmlElements);
                                        }));
                                    }
                                }
                            }
                        }
                    }));
                }
            }
            catch (Exception ex)
            {
                // Errors from the synchronous part are shown to the user in a message box instead
                // of propagating out of the event.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Update the TextEditor cursor to specified position
        /// </summary>
        /// <param name="errorModel"></param>
        public void ScrollToSelect(XMLErrorModel errorModel)
        {
            // Line numbers outside 1..LineCount are ignored. Otherwise the text from the error
            // location to the next word border or symbol is selected, then scrolled into view and
            // focused.
            if (errorModel.LineNumber >= 1 && errorModel.LineNumber <= textEditor.Document.LineCount)
            {
                int errorOffset = textEditor.Document.GetOffset(new TextLocation(errorModel.LineNumber, errorModel.LinePosition));
                var nextPos = TextUtilities.GetNextCaretPosition(textEditor.Document, errorOffset, LogicalDirection.Forward, CaretPositioningMode.WordBorderOrSymbol);
                // GetNextCaretPosition returns -1 when there is no later position, so the
                // selection runs to the end of the document.
                if (nextPos < 0)
                {
                    nextPos = textEditor.Document.TextLength;
                }
                int length = nextPos - errorOffset;
                // Enforces a minimum selection of two characters, clamped at the document end. An
                // error at offset 10 in an 11-character document gives length min(2, 1) = 1.
                if (length < 2)
                {
                    length = Math.Min(2, textEditor.Document.TextLength - errorOffset);
                }
                textEditor.Select(errorOffset, length);
                textEditor.ScrollTo(errorModel.LineNumber, errorModel.LinePosition);
                textEditor.Focus();
            }
        }
        #region method

        public void Search()
        {
            // Requires the control to have loaded, since _searchPanel is installed in
            // XmlEditor_Loaded.
            _searchPanel.Open();
        }

        public void Format()
        {
            // Formatting is skipped while MessageErrorList holds any entry.
            if (this.MessageErrorList.Count == 0)
            {
                XmlHelper.FormatXml(textEditor.TextArea);
            }
        }

        /// <summary>
        /// Save editor content to specified file
        /// </summary>
        /// <param name="currentFileName">the flie's fileFullname</param>
        /// <param name="encoding">The encoding used to save the file.</param>
        public void Save(string currentFileName, Encoding encoding = null)
        {
            // The exception reports the parameter name "fileName".
            if (currentFileName == null)
                throw new ArgumentNullException("fileName");
            // FileMode.Create creates the file or truncates an existing one, and FileShare.None
            // keeps other handles out while it is written.
            using (FileStream fs = new FileStream(currentFileName, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                if (fs == null) throw new ArgumentNullException("stream");
                if (encoding == null)
                {
                    // Falls back to the editor's Encoding. If that is also null, the plain
                    // StreamWriter constructor writes UTF-8 without a byte order mark.
                    encoding = textEditor.Encoding;
                }
                TextDocument document = textEditor.Document;
                var writer = encoding != null ? new StreamWriter(fs, encoding) : new StreamWriter(fs);
                if (document != null) document.WriteTextTo(writer);
                // The writer is never disposed, so this Flush is what pushes buffered text into
                // the stream before the using block closes it.
                writer.Flush();
                // SetCurrentValue clears IsModified without replacing any binding on that
                // property.
                textEditor.SetCurrentValue(ICSharpCode.AvalonEdit.TextEditor.IsModifiedProperty, false);
            }
        }

        public void Load(string currentFileName)
        {
            textEditor.Load(currentFileName);
        }

        public void Clear()
        {
            textEditor.Clear();
        }

        /// <summary>
        /// 在指定位置插入
        /// </summary>
        /// <param name="text"></param>
        public void Insert(string text)
        {
            // Inserts at the caret, whether or not text is selected.
            textEditor.Document.Insert(textEditor.TextArea.Caret.Offset, text);
        }

        /// <summary>
        /// Replace
        /// </summary>
        /// <param name="text"></param>
        public void Replace(string text)
        {
            // Replaces the current selection; with an empty selection this inserts at
            // SelectionStart. CharacterReplace maps existing offsets and anchors character by
            // character through the replaced range.
            textEditor.Document.Replace(textEditor.SelectionStart, textEditor.SelectionLength, text,
                OffsetChangeMappingType.CharacterReplace);
        }

        public void NewText(string text)
        {
            // Replaces the entire document text.
            textEditor.Text = text;
        }
        #endregion
    }
}
