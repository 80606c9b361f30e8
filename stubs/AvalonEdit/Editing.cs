// Stand-in for the AvalonEdit text editor library (ICSharpCode.AvalonEdit), which the package
// registry here does not serve: the editing area, its caret and selection. It hosts the text
// view and inserts typed text at the caret.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Indentation;
using ICSharpCode.AvalonEdit.Rendering;

namespace ICSharpCode.AvalonEdit.Editing
{
    public class Caret
    {
        private readonly TextArea _textArea;
        private int _offset;
        internal Caret(TextArea textArea) { _textArea = textArea; }

        public event EventHandler PositionChanged;

        public int Offset
        {
            get { return Math.Min(_offset, _textArea.Document.TextLength); }
            set
            {
                int offset = Math.Max(0, Math.Min(value, _textArea.Document.TextLength));
                if (offset == _offset) return;
                _offset = offset;
                PositionChanged?.Invoke(this, EventArgs.Empty);
                _textArea.TextView.InvalidateVisual();
            }
        }
        public TextLocation Location { get { return _textArea.Document.GetLocation(Offset); } }
        public int Line { get { return Location.Line; } }
        public int Column { get { return Location.Column; } }

        public Rect CalculateCaretRectangle()
        {
            return new Rect((Column - 1) * TextView.CharWidth, (Line - 1) * TextView.LineHeight, 1, TextView.LineHeight);
        }
    }

    public class Selection
    {
        internal Selection(int start, int length) { StartOffset = start; Length = length; }
        public static Selection Create(TextArea textArea, int startOffset, int endOffset)
        {
            return new Selection(startOffset, endOffset - startOffset);
        }
        internal int StartOffset { get; }
        internal int Length { get; }
        public bool IsEmpty { get { return Length == 0; } }
        /// <summary>The selected range, or null when nothing is selected.</summary>
        public ISegment SurroundingSegment { get { return IsEmpty ? null : new SimpleSegment(StartOffset, Length); } }
    }

    public class TextArea : Control
    {
        private TextDocument _document;

        public TextArea()
        {
            Caret = new Caret(this);
            TextView = new TextView(this);
            AddVisualChild(TextView);
            Document = new TextDocument();
            Focusable = true;
            CommandBindings.Add(new CommandBinding(AvalonEditCommands.DeleteLine, (s, e) =>
            {
                DocumentLine line = Document.GetLineByOffset(Caret.Offset);
                Document.Remove(line.Offset, line.NextLine != null ? line.NextLine.Offset - line.Offset : line.Length);
            }));
            CommandBindings.Add(new CommandBinding(AvalonEditCommands.IndentSelection, (s, e) =>
                IndentationStrategy?.IndentLines(Document, 1, Document.LineCount)));
        }

        public event TextCompositionEventHandler TextEntered;

        public TextDocument Document
        {
            get { return _document; }
            set
            {
                if (_document != null) _document.TextChanged -= OnDocumentChanged;
                _document = value ?? new TextDocument();
                _document.TextChanged += OnDocumentChanged;
                Selection = new Selection(0, 0);
                OnDocumentChanged(this, EventArgs.Empty);
            }
        }
        public Caret Caret { get; }
        public TextView TextView { get; }
        public Selection Selection { get; set; }
        /// <summary>
        /// The strategy starts null here, so Enter adds no indentation until one is set;
        /// AvalonEdit's TextArea starts with a default strategy.
        /// </summary>
        public IIndentationStrategy IndentationStrategy { get; set; }

        private void OnDocumentChanged(object sender, EventArgs e) { TextView.InvalidateMeasure(); TextView.InvalidateVisual(); }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            if (string.IsNullOrEmpty(e.Text) || e.Text == "\b") return;
            string text = e.Text == "\r" ? Environment.NewLine : e.Text;
            int offset = Caret.Offset;
            // Typed text goes in at the caret and leaves any selection in place here; AvalonEdit
            // replaces the selected text.
            Document.Insert(offset, text);
            Caret.Offset = offset + text.Length;
            if (e.Text == "\r" && IndentationStrategy != null)
                IndentationStrategy.IndentLine(Document, Document.GetLineByOffset(Caret.Offset));
            TextEntered?.Invoke(this, e);
            e.Handled = true;
        }

        /// <summary>Deletes and moves the caret with the editing keys.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            int offset = Caret.Offset;
            ISegment selected = Selection.SurroundingSegment;
            TextLocation location = Caret.Location;
            // Modifier keys are not read here, so Shift with an arrow moves the caret and clears
            // the selection instead of extending it as in AvalonEdit.
            switch (e.Key)
            {
                case Key.Back:
                case Key.Delete:
                    if (selected != null) Document.Remove(selected.Offset, selected.Length);
                    else if (e.Key == Key.Back && offset > 0) Document.Remove(offset - 1, 1);
                    else if (e.Key == Key.Delete && offset < Document.TextLength) Document.Remove(offset, 1);
                    if (selected != null) Caret.Offset = selected.Offset;
                    else if (e.Key == Key.Back && offset > 0) Caret.Offset = offset - 1;
                    break;
                case Key.Left: Caret.Offset = offset - 1; break;
                case Key.Right: Caret.Offset = offset + 1; break;
                case Key.Up: Caret.Offset = Document.GetOffset(location.Line - 1, location.Column); break;
                case Key.Down: Caret.Offset = Document.GetOffset(location.Line + 1, location.Column); break;
                case Key.Home: Caret.Offset = Document.GetLineByOffset(offset).Offset; break;
                case Key.End: Caret.Offset = Document.GetLineByOffset(offset).EndOffset; break;
                default: return;
            }
            Selection = new Selection(0, 0);
            e.Handled = true;
        }

        protected override void OnMouseDown(MouseButtonEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            TextViewPosition? position = TextView.GetPositionFloor(e.GetPosition(TextView) + TextView.ScrollOffset);
            if (position != null) Caret.Offset = Document.GetOffset(position.Value.Location);
        }

        protected override int VisualChildrenCount { get { return 1; } }
        protected override Visual GetVisualChild(int index) { return TextView; }
        protected override Size MeasureOverride(Size constraint) { TextView.Measure(constraint); return TextView.DesiredSize; }
        protected override Size ArrangeOverride(Size arrangeBounds) { TextView.Arrange(new Rect(arrangeBounds)); return arrangeBounds; }
    }
}
