// Stand-in for the AvalonEdit text editor library (ICSharpCode.AvalonEdit), which the package
// registry here does not serve: the document model (text, lines, offsets, edits) that the
// WPF tools part calls, written from its callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Documents;

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>A range of a document.</summary>
    public interface ISegment
    {
        int Offset { get; }
        int Length { get; }
        int EndOffset { get; }
    }

    /// <summary>Read access to a text.</summary>
    public interface ITextSource
    {
        int TextLength { get; }
        char GetCharAt(int offset);
    }

    /// <summary>A line and column pair, both counted from 1.</summary>
    public struct TextLocation
    {
        public TextLocation(int line, int column) { Line = line; Column = column; }
        public int Line { get; }
        public int Column { get; }
    }

    public enum AnchorMovementType { Default, BeforeInsertion, AfterInsertion }

    public enum OffsetChangeMappingType { Normal, RemoveAndInsert, CharacterReplace, KeepAnchorBeforeInsertion }

    public enum CaretPositioningMode { Normal, WordBorder, WordStart, WordStartOrSymbol, WordBorderOrSymbol, EveryCodepoint }

    /// <summary>A position in the document that moves with the edits before it.</summary>
    public class TextAnchor
    {
        public int Offset { get; internal set; }
    }

    /// <summary>One line of a document, without its line break.</summary>
    public class DocumentLine : ISegment
    {
        private readonly TextDocument _document;
        /// <summary>
        /// Lines are snapshots rebuilt on each lookup, so their offsets do not follow later edits;
        /// AvalonEdit keeps one DocumentLine per line and moves its Offset with the edits.
        /// </summary>
        internal DocumentLine(TextDocument document, int lineNumber, int offset, int length)
        {
            _document = document; LineNumber = lineNumber; Offset = offset; Length = length;
        }
        public int LineNumber { get; }
        public int Offset { get; }
        public int Length { get; }
        public int EndOffset { get { return Offset + Length; } }
        public DocumentLine PreviousLine { get { return LineNumber > 1 ? _document.GetLineByNumber(LineNumber - 1) : null; } }
        public DocumentLine NextLine { get { return LineNumber < _document.LineCount ? _document.GetLineByNumber(LineNumber + 1) : null; } }
    }

    internal class SimpleSegment : ISegment
    {
        public SimpleSegment(int offset, int length) { Offset = offset; Length = length; }
        public int Offset { get; }
        public int Length { get; }
        public int EndOffset { get { return Offset + Length; } }
    }

    /// <summary>The text of an editor, with line lookup and change notification.</summary>
    public class TextDocument : ITextSource
    {
        private readonly StringBuilder _text = new StringBuilder();
        private readonly List<TextAnchor> _anchors = new List<TextAnchor>();

        public TextDocument() { }
        public TextDocument(IEnumerable<char> initialText) { _text.Append(string.Concat(initialText)); }

        public event EventHandler TextChanged;
        public string FileName { get; set; }

        public string Text
        {
            get { return _text.ToString(); }
            // Null becomes empty text here; AvalonEdit throws ArgumentNullException.
            set { Replace(0, _text.Length, value ?? ""); }
        }
        public int TextLength { get { return _text.Length; } }
        public int LineCount { get { return GetLines().Count; } }

        public string GetText(int offset, int length) { return _text.ToString(offset, length); }
        public string GetText(ISegment segment) { return GetText(segment.Offset, segment.Length); }
        public char GetCharAt(int offset) { return _text[offset]; }

        private List<DocumentLine> GetLines()
        {
            var lines = new List<DocumentLine>();
            int start = 0;
            for (int i = 0; i < _text.Length; i++)
            {
                if (_text[i] == '\r' || _text[i] == '\n')
                {
                    lines.Add(new DocumentLine(this, lines.Count + 1, start, i - start));
                    if (_text[i] == '\r' && i + 1 < _text.Length && _text[i + 1] == '\n') i++;
                    start = i + 1;
                }
            }
            lines.Add(new DocumentLine(this, lines.Count + 1, start, _text.Length - start));
            return lines;
        }

        public DocumentLine GetLineByNumber(int number) { return GetLines()[number - 1]; }

        /// <summary>
        /// A negative offset gives null and an offset past the end gives the last line in this
        /// stub; AvalonEdit throws for offsets outside 0 to TextLength.
        /// </summary>
        public DocumentLine GetLineByOffset(int offset)
        {
            DocumentLine found = null;
            foreach (var line in GetLines())
            {
                if (line.Offset > offset) break;
                found = line;
            }
            return found;
        }

        public int GetOffset(TextLocation location) { return GetOffset(location.Line, location.Column); }

        public int GetOffset(int line, int column)
        {
            // A line outside 1 to LineCount is clamped to the nearest line here; AvalonEdit throws
            // for it.
            DocumentLine documentLine = GetLineByNumber(Math.Max(1, Math.Min(line, LineCount)));
            return documentLine.Offset + Math.Max(0, Math.Min(column - 1, documentLine.Length));
        }

        public TextLocation GetLocation(int offset)
        {
            DocumentLine line = GetLineByOffset(offset);
            return new TextLocation(line.LineNumber, offset - line.Offset + 1);
        }

        public void Insert(int offset, string text) { Replace(offset, 0, text); }
        /// <summary>
        /// The movement type is ignored here; in AvalonEdit it decides which side of the inserted
        /// text an anchor at offset ends on.
        /// </summary>
        public void Insert(int offset, string text, AnchorMovementType defaultAnchorMovementType) { Replace(offset, 0, text); }
        public void Remove(int offset, int length) { Replace(offset, length, ""); }
        public void Replace(ISegment segment, string text) { Replace(segment.Offset, segment.Length, text); }
        /// <summary>
        /// The mapping type is ignored here; AvalonEdit uses it to map anchors through the change.
        /// </summary>
        public void Replace(int offset, int length, string text, OffsetChangeMappingType offsetChangeMappingType) { Replace(offset, length, text); }

        public void Replace(int offset, int length, string text)
        {
            if (offset < 0 || length < 0 || offset + length > _text.Length)
                throw new ArgumentOutOfRangeException("offset");
            text = text ?? "";
            _text.Remove(offset, length);
            _text.Insert(offset, text);
            foreach (var anchor in _anchors)
            {
                if (anchor.Offset >= offset + length) anchor.Offset += text.Length - length;
                else if (anchor.Offset > offset) anchor.Offset = offset + text.Length;
            }
            TextChanged?.Invoke(this, EventArgs.Empty);
        }

        public TextAnchor CreateAnchor(int offset)
        {
            var anchor = new TextAnchor { Offset = offset };
            _anchors.Add(anchor);
            return anchor;
        }

        public void WriteTextTo(TextWriter writer) { writer.Write(_text.ToString()); }
    }

    /// <summary>Helpers over the characters of a document.</summary>
    public static class TextUtilities
    {
        /// <summary>The run of spaces and tabs that starts at offset.</summary>
        public static ISegment GetWhitespaceAfter(ITextSource document, int offset)
        {
            int end = offset;
            while (end < document.TextLength && (document.GetCharAt(end) == ' ' || document.GetCharAt(end) == '\t'))
                end++;
            return new SimpleSegment(offset, end - offset);
        }

        /// <summary>
        /// The next word or symbol border from offset in the given direction, or -1 when there is none.
        /// </summary>
        public static int GetNextCaretPosition(ITextSource document, int offset, LogicalDirection direction, CaretPositioningMode mode)
        {
            // The mode is ignored here, so all modes stop at the same borders; AvalonEdit chooses
            // the borders by mode.
            int step = direction == LogicalDirection.Forward ? 1 : -1;
            int position = offset;
            Func<int, int> kind = i => char.IsLetterOrDigit(document.GetCharAt(i)) || document.GetCharAt(i) == '_' ? 1
                : char.IsWhiteSpace(document.GetCharAt(i)) ? 0 : 2;
            int first = direction == LogicalDirection.Forward ? offset : offset - 1;
            if (first < 0 || first >= document.TextLength) return -1;
            int startKind = kind(first);
            do
            {
                position += step;
                int next = direction == LogicalDirection.Forward ? position : position - 1;
                if (next < 0 || next >= document.TextLength) return position;
                if (kind(next) != startKind || startKind == 2) return position;
            } while (true);
        }
    }
}
