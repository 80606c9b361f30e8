/*
 * Auto-indents the line the caret lands on in an AvalonEdit document, working from the line above
 * it. The previous line's leading whitespace is copied, and two more spaces are added when that
 * line ends in an opening tag. If the new line starts with a closing tag right after such an
 * opening tag, a line break plus the previous indent is inserted first, so the closing tag moves
 * down. IndentLines has an empty body, so only single-line indenting has any effect.
 */
using System;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Indentation;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// Description of XmlIndentationStrategy.
    /// </summary>
    public class XmlIndentationStrategy : IIndentationStrategy
    {
        public virtual void IndentLine(TextDocument document, DocumentLine line)
        {
            if (document == null)
                throw new ArgumentNullException("document");
            if (line == null)
                throw new ArgumentNullException("line");
            // The first line of the document has no previous line, so the whole method leaves it
            // unchanged.
            DocumentLine previousLine = line.PreviousLine;
            bool isXmlLine = false;
            int autoIndent=0;
            if (previousLine != null)
            {
                var result = TextUtilities.GetWhitespaceAfter(document, previousLine.Offset);
                string indent = document.GetText(result);
                string lineStr = document.GetText(previousLine);
                // The text between the last '<' and the last '>' is taken as the final tag. For "
                // <Group id='a'>" that is "<Group id='a'>", which has no '/' and counts as an
                // opening tag. "<br/>" and "</Group>" do not count.
                int indexOfEndTag = lineStr.LastIndexOf(">");
                int indexOfLeafTag = lineStr.LastIndexOf("<");
                if(indexOfEndTag > indexOfLeafTag)
                {
                    if(indexOfEndTag != -1 && indexOfLeafTag!=-1)
                    {
                        string beginTag = lineStr.Substring(indexOfLeafTag,indexOfEndTag-indexOfLeafTag+1);
                        if(beginTag.IndexOf("/") == -1)
                        {
                            // Declarations, '<!' markup and comment ends are excluded as well, so
                            // lines ending in them add no indent.
                            if(beginTag.IndexOf("</") == -1 && beginTag.IndexOf("<?") == -1 && beginTag.IndexOf("<!") == -1)
                            {
                                if(beginTag.LastIndexOf("-->") == -1)
                                {
                                    isXmlLine = true;
                                }
                            }
                        }
                    }
                }
                var currcharacter = document.GetText(line).Trim();
                if (currcharacter.Length > 0)
                {
                    // Only a line starting with '<' keeps the extra indent, because any other
                    // non-empty text clears isXmlLine. A line starting with '</' under an opening
                    // tag also gets a line break plus the previous indent inserted before it,
                    // which pushes its text onto a following line.
                    if (currcharacter[0] == '<')
                    {
                        if (currcharacter.Length > 1 && currcharacter[1] == '/')
                        {
                            if (isXmlLine)
                            {
                                document.Insert(line.Offset, "\r\n" + indent, AnchorMovementType.BeforeInsertion);
                            }
                        }
                    }
                    else
                        isXmlLine=false;
                }
                if (isXmlLine)
                {
                    autoIndent = 2;
                }
                for (int i = 0; i < autoIndent; i++)
                {
                    indent = indent + " ";
                }
                result = TextUtilities.GetWhitespaceAfter(document, line.Offset);
                // The line's existing leading whitespace is replaced rather than added to, so
                // calling this again does not keep growing the indent.
                document.Replace(result.Offset, result.Length, indent, OffsetChangeMappingType.RemoveAndInsert);
            }
        }

        public virtual void IndentLines(TextDocument document, int beginLine, int endLine)
        {
        }
    }
}
