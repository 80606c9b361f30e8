/*
 * XML helpers of the editor: the elements that enclose a caret (what completion, the snippet menu
 * and the attribute checks rest on), the name of the tag at a position, and the indenting of the
 * whole document.
 */
using System.IO;
using System.Xml;
using ICSharpCode.AvalonEdit.Editing;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public static class XmlHelper
    {
        /// <summary>
        /// Reads the nodes of xml that start before offset and returns the elements still open there,
        /// the node the caret is in or after, and the segment of that node's tag under the caret.
        /// </summary>
        public static XmlElementInformation GetFullParentElementPath(string xml, int offset)
        {
            var information = new XmlElementInformation();
            var parse = new XmlReadParse(xml);
            while (parse.Read() && parse.Offset < offset)
            {
                // The node is the caret's when the next '<' lies at or after the caret.
                int next = xml.IndexOf('<', parse.Offset + parse.MaxLength);
                bool isCaretNode = next == -1 || next >= offset;
                if (parse.NodeType == XmlNodeParseType.Element)
                {
                    bool isOpen = !parse.IsEmptyElement();
                    if (isCaretNode)
                    {
                        information.CaretXmlParse = parse;
                        XmlElementParse elementParse = parse.GetElementParse();
                        while (elementParse.Read())
                        {
                            information.CaretElementParse = elementParse;
                            if (elementParse.EndOffset + 1 >= offset) break;
                        }
                        bool insideTag = parse.EndOffset == -1 || offset <= parse.EndOffset;
                        if (insideTag)
                        {
                            // While the name is being written the element is not yet a parent.
                            isOpen = information.CaretElementParse == null
                                || information.CaretElementParse.ElementType != ElementParseType.ElementName;
                        }
                    }
                    if (isOpen)
                    {
                        information.Elements.Add(new XmlParentElement { Name = parse.GetElementName(), Offset = parse.Offset });
                    }
                }
                else if (parse.NodeType == XmlNodeParseType.EndElement)
                {
                    string name = parse.GetElementName();
                    int index = information.Elements.FindLastIndex(item => item.Name == name);
                    if (index != -1)
                    {
                        information.Elements.RemoveRange(index, information.Elements.Count - index);
                    }
                    if (isCaretNode) information.CaretXmlParse = parse;
                }
                else if (isCaretNode)
                {
                    information.CaretXmlParse = parse;
                }
                if (isCaretNode) break;
            }
            return information;
        }

        /// <summary>The name of the element whose start tag holds the given position, or null.</summary>
        public static string GetElementAtCursor(string xml, int offset)
        {
            if (offset < 0 || offset >= xml.Length) return null;
            int start = xml.LastIndexOf('<', offset);
            if (start == -1 || xml.IndexOf('>', start, offset - start + 1) != -1) return null;
            int end = start + 1;
            while (end < xml.Length && (char.IsLetterOrDigit(xml[end]) || xml[end] == '_' || xml[end] == '-' || xml[end] == '.' || xml[end] == ':'))
            {
                end++;
            }
            return end > start + 1 ? xml.Substring(start + 1, end - start - 1) : null;
        }

        /// <summary>
        /// Indents the document by two spaces a level; a text that is not well-formed stays as it is.
        /// The caret keeps its place among the characters that are not white space.
        /// </summary>
        public static void FormatXml(TextArea textArea)
        {
            string text = textArea.Document.Text;
            string formatted = FormatXmlText(text);
            if (formatted == text) return;

            int visible = 0;
            for (int i = 0; i < textArea.Caret.Offset && i < text.Length; i++)
            {
                if (!char.IsWhiteSpace(text[i])) visible++;
            }
            textArea.Document.Replace(0, text.Length, formatted);
            int caret = 0;
            while (caret < formatted.Length && visible > 0)
            {
                if (!char.IsWhiteSpace(formatted[caret])) visible--;
                caret++;
            }
            textArea.Caret.Offset = caret;
        }

        /// <summary>
        /// The text indented by two spaces a level, with its XML declaration when it has one; a text that is
        /// not well-formed is returned as it is.
        /// </summary>
        public static string FormatXmlText(string text)
        {
            var document = new XmlDocument { XmlResolver = null };
            try
            {
                document.LoadXml(text);
            }
            catch (XmlException)
            {
                return text;
            }
            var writer = new StringWriter();
            var settings = new XmlWriterSettings { Indent = true, IndentChars = "  ", OmitXmlDeclaration = !(document.FirstChild is XmlDeclaration), NewLineChars = "\r\n" };
            using (XmlWriter xmlWriter = XmlWriter.Create(writer, settings))
            {
                document.WriteTo(xmlWriter);
            }
            return writer.ToString();
        }
    }
}
