/*
 * Validates the XML in an AvalonEdit editor and reports each problem both in a caller-owned error
 * list and as a marker in the text. The constructor hooks the caller's XmlReaderSettings so schema
 * validation events reach the same reporting path. It then installs a TextMarkerService on the
 * text view, validates once and revalidates on every document change. Validate clears markers and
 * list, reads the whole text with those settings, checks each element's Shortcut attribute and
 * turns parse failures into errors as well. Hovering over a marker with a tooltip opens a tooltip
 * showing its message; ending the hover or redrawing the lines closes it.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Xml;
using System.Xml.Schema;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class ValidationTool
    {
        private TextEditor _textEditor;
        /// <summary>
        /// Null means no tooltip is open; ToolTipClosed resets it so the next hover can create a
        /// new one.
        /// </summary>
        private ToolTip _toolTip;
        private readonly TextMarkerService _textMarkerService;

        /// <summary>
        /// Cleared at the start of each validation, so it holds only the latest run's errors.
        /// </summary>
        private ObservableCollection<XMLErrorModel> _errorList;
        private XmlReaderSettings _settings;

        public ValidationTool(TextEditor textEditor, XmlReaderSettings settings, ObservableCollection<XMLErrorModel> errorList)
        {
            if (settings == null)
                throw new ArgumentNullException("Settings is Null");

            _settings = settings;
            // Schema errors raised while a reader built from these settings reads are routed to
            // DisplayValidationError.
            _settings.ValidationEventHandler += ValidationEventHandler;

            _errorList = errorList;

            _textEditor = textEditor;
            // The service needs three hookups: a background renderer to draw marks, a line
            // transformer to style text, and a registered service because Validate fetches it
            // through the editor rather than the field.
            _textMarkerService = new TextMarkerService(textEditor);
            var textView = textEditor.TextArea.TextView;
            textView.BackgroundRenderers.Add(_textMarkerService);
            textView.LineTransformers.Add(_textMarkerService);
            textView.Services.AddService(typeof(TextMarkerService), _textMarkerService);

            // Runs before TextChanged is hooked, so text already present is checked immediately.
            Validate();

            _textEditor.Document.TextChanged += DocumentTextChanged;
            _textEditor.TextArea.TextView.MouseHover += MouseHover;
            _textEditor.TextArea.TextView.MouseHoverStopped += TextEditorMouseHoverStopped;

            // Track these events to clear the ToolTip launched
            _textEditor.TextArea.TextView.VisualLinesChanged += VisualLinesChanged;
        }

        private void MouseHover(object sender, MouseEventArgs e)
        {
            // Adding the scroll offset turns the view point into document coordinates;
            // GetPositionFloor returns null past the text, which skips the rest.
            var pos = _textEditor.TextArea.TextView.GetPositionFloor(e.GetPosition(_textEditor.TextArea.TextView) + _textEditor.TextArea.TextView.ScrollOffset);
            bool isInfo = pos.HasValue;
            if (isInfo)
            {
                var logicalPosition = pos.Value.Location;
                var offset = _textEditor.Document.GetOffset(logicalPosition);

                var markersAtOffset = _textMarkerService.GetMarkersAtOffset(offset);
                // When markers overlap, only the first one carrying a tooltip is shown.
                var markerWithToolTip = markersAtOffset.FirstOrDefault(marker => marker.ToolTip != null);

                if (markerWithToolTip != null)
                {
                    // A tooltip is created only when none is open, so moving onto another marker
                    // keeps the first message until it closes.
                    if (_toolTip == null)
                    {
                        _toolTip = new ToolTip();
                        _toolTip.Closed += ToolTipClosed;
                        _toolTip.PlacementTarget = _textEditor;
                        _toolTip.Content = new TextBlock
                        {
                            Text = markerWithToolTip.ToolTip,
                            TextWrapping = TextWrapping.Wrap
                        };
                        _toolTip.IsOpen = true;
                        e.Handled = true;
                    }

                }
            }
        }

        private void ToolTipClosed(object sender, RoutedEventArgs e)
        {
            _toolTip = null;
        }

        private void TextEditorMouseHoverStopped(object sender, MouseEventArgs e)
        {
            if (_toolTip != null)
            {
                _toolTip.IsOpen = false;
                e.Handled = true;
            }
        }

        /// <summary>
        /// Scrolling or editing rebuilds the visual lines, so an open tooltip is closed rather than
        /// left over changed text.
        /// </summary>
        private void VisualLinesChanged(object sender, EventArgs e)
        {
            if (_toolTip != null)
            {
                _toolTip.IsOpen = false;
            }
        }

        private void DocumentTextChanged(object sender, EventArgs e)
        {
            Validate();
        }

        public void Validate()
        {
            IServiceProvider services = _textEditor;
            TextMarkerService markerService = (TextMarkerService)services.GetService(typeof(TextMarkerService));
            markerService.Clear();

            //clear errors
            _errorList.Clear();

            try
            {
                // Empty or whitespace-only text returns after the clearing, leaving no errors and
                // no markers.
                if (string.IsNullOrWhiteSpace(_textEditor.Document.Text))
                {
                    return;
                }

                XmlDocument xmlDocument = new XmlDocument { XmlResolver = null };
                string xml = _textEditor.Document.Text;
                var strReader = new StringReader(xml);
                // If the settings enable schema validation, schema errors arrive through
                // ValidationEventHandler during Read, interleaved with the Shortcut errors below.
                XmlReader reader = XmlReader.Create(strReader, _settings);

                string errorMsg = string.Empty;

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        // MoveToAttribute leaves the reader on the attribute, so Value and the
                        // line info below belong to the attribute, not the element.
                        if (reader.MoveToAttribute("Shortcut"))
                        {
                            if (!ShortcutAttributeValidation.IsValidation(reader.Value))
                            {
                                errorMsg = string.Format("The 'Shortcut' attribute is invalid - The value '{0}' is invalid according to its datatype 'Shortcut' - The Enumeration constraint failed.", reader.Value);

                                IXmlLineInfo xmlInfo = reader as IXmlLineInfo;
                                var errorModel = new XMLErrorModel
                                {
                                    LineNumber = xmlInfo.LineNumber,
                                    LinePosition = xmlInfo.LinePosition,
                                    Message = errorMsg
                                };
                                DisplayValidationError(errorModel);
                            }
                        }
                    }
                }


            }
            catch (XmlException ex)
            {
                // A well-formedness error ends reading, so after one XmlException this run reports
                // nothing further.
                var errorModel = new XMLErrorModel
                {
                    LineNumber = ex.LineNumber,
                    LinePosition = ex.LinePosition,
                    Message = ex.Message
                };
                DisplayValidationError(errorModel);
            }
        }

        private void DisplayValidationError(XMLErrorModel errorModel)
        {
            // Add error to error list
            _errorList.Add(errorModel);

            if (errorModel.LineNumber >= 1 && errorModel.LineNumber <= _textEditor.Document.LineCount)
            {
                int offset = _textEditor.Document.GetOffset(new ICSharpCode.AvalonEdit.Document.TextLocation(errorModel.LineNumber, errorModel.LinePosition));
                // The marker runs from the error position to the next word or symbol border.
                int endOffset = TextUtilities.GetNextCaretPosition(_textEditor.Document, offset, LogicalDirection.Forward, CaretPositioningMode.WordBorderOrSymbol);
                if (endOffset < 0) // 找不到词尾，标记到文本结尾
                    endOffset = _textEditor.Document.TextLength;
                int length = endOffset - offset;
                // Example: an error at offset 10 with the border at 11 gives length 1, widened to
                // 2; at offset 99 of a 100-character text it becomes min(2, 1) = 1.
                if (length < 2) // 词尾与词首太近，加长为2个字符
                    length = Math.Min(2, _textEditor.Document.TextLength - offset); // 但是不超出编辑器文本最后

                _textMarkerService.Create(offset, length, errorModel.Message);
            }
        }

        /// <summary>
        /// Schema errors take the same path as Shortcut and parse errors, landing in both the list
        /// and the markers.
        /// </summary>
        void ValidationEventHandler(object sender, ValidationEventArgs e)
        {
            XmlSchemaException exception = e.Exception;
            var errorModel = new XMLErrorModel
            {
                LineNumber = exception.LineNumber,
                LinePosition = exception.LinePosition,
                Message = exception.Message
            };
            DisplayValidationError(errorModel);
        }
    }
}
