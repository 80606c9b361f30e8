// Stand-in for the AvalonEdit text editor library (ICSharpCode.AvalonEdit), which the package
// registry here does not serve: the text view with its renderer lists, services and the
// mapping between points and document positions (a fixed character cell), and the visual-line
// types that line transformers are given.
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.Rendering
{
    public enum KnownLayer { Background, Selection, Text, Caret }

    /// <summary>Draws behind the text of a view.</summary>
    public interface IBackgroundRenderer
    {
        KnownLayer Layer { get; }
        void Draw(TextView textView, DrawingContext drawingContext);
    }

    /// <summary>The text properties of one run; its colour can be changed.</summary>
    public class VisualLineElementTextRunProperties
    {
        public Brush ForegroundBrush { get; private set; }
        public void SetForegroundBrush(Brush value) { ForegroundBrush = value; }
    }

    /// <summary>One run of a visual line: its document length, its start relative to the line, its text properties.</summary>
    public abstract class VisualLineElement
    {
        public int DocumentLength { get; private set; }
        public int RelativeTextOffset { get; internal set; }
        public VisualLineElementTextRunProperties TextRunProperties { get; private set; }
    }

    /// <summary>A line as it is drawn.</summary>
    public sealed class VisualLine
    {
        public int StartOffset { get; internal set; }
    }

    /// <summary>What a line transformer is given about the line being built.</summary>
    public interface ITextRunConstructionContext
    {
        VisualLine VisualLine { get; }
    }

    /// <summary>Changes the runs of a line before it is drawn (this view draws plain text and runs none).</summary>
    public interface IVisualLineTransformer
    {
        void Transform(ITextRunConstructionContext context, IList<VisualLineElement> elements);
    }

    public sealed class BackgroundGeometryBuilder
    {
        /// <summary>The rectangles a document range covers, one per line.</summary>
        public static IEnumerable<Rect> GetRectsForSegment(TextView textView, ISegment segment, bool extendToFullWidthAtLineEnd = false)
        {
            TextDocument document = textView.Document;
            int offset = segment.Offset;
            while (offset < segment.EndOffset || offset == segment.Offset)
            {
                DocumentLine line = document.GetLineByOffset(offset);
                int end = Math.Min(segment.EndOffset, line.EndOffset);
                yield return new Rect((offset - line.Offset) * TextView.CharWidth, (line.LineNumber - 1) * TextView.LineHeight,
                    Math.Max(1, end - offset) * TextView.CharWidth, TextView.LineHeight);
                if (line.NextLine == null || end >= segment.EndOffset) yield break;
                offset = line.NextLine.Offset;
            }
        }
    }

    public struct TextViewPosition
    {
        public TextViewPosition(TextLocation location) { Location = location; }
        public TextLocation Location { get; }
    }

    public class TextView : FrameworkElement
    {
        internal const double CharWidth = 7.0;
        internal const double LineHeight = 16.0;
        internal const double FontSize = 12.0;
        private readonly TextArea _textArea;

        internal TextView(TextArea textArea)
        {
            _textArea = textArea;
            MouseMove += (s, e) => MouseHover?.Invoke(this, e);
            MouseLeave += (s, e) => MouseHoverStopped?.Invoke(this, e);
        }

        public event MouseEventHandler MouseHover;
        public event MouseEventHandler MouseHoverStopped;
        public event EventHandler VisualLinesChanged;

        public IList<IBackgroundRenderer> BackgroundRenderers { get; } = new List<IBackgroundRenderer>();
        public IList<IVisualLineTransformer> LineTransformers { get; } = new List<IVisualLineTransformer>();
        public ServiceContainer Services { get; } = new ServiceContainer();
        public TextDocument Document { get { return _textArea.Document; } }
        public Vector ScrollOffset { get { return new Vector(0, 0); } }

        /// <summary>The document position under a point, or null below the last line.</summary>
        public TextViewPosition? GetPositionFloor(Point visualPosition)
        {
            int line = (int)(visualPosition.Y / LineHeight) + 1;
            if (line < 1 || line > Document.LineCount) return null;
            int column = (int)(visualPosition.X / CharWidth) + 1;
            return new TextViewPosition(new TextLocation(line, column));
        }

        protected override Size MeasureOverride(Size availableSize)
        {
            return new Size(80 * CharWidth, Document.LineCount * LineHeight);
        }

        /// <summary>Draws the background renderers, then each line in a fixed character cell, then the caret.</summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(Brushes.White, null, new Rect(RenderSize));
            foreach (var renderer in BackgroundRenderers) renderer.Draw(this, drawingContext);
            var typeface = new Typeface("Consolas");
            for (int number = 1; number <= Document.LineCount; number++)
            {
                DocumentLine line = Document.GetLineByNumber(number);
                var text = new FormattedText(Document.GetText(line), CultureInfo.CurrentCulture,
                    FlowDirection.LeftToRight, typeface, FontSize, Brushes.Black);
                drawingContext.DrawText(text, new Point(0, (number - 1) * LineHeight));
            }
            drawingContext.DrawRectangle(Brushes.Black, null, _textArea.Caret.CalculateCaretRectangle());
            VisualLinesChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
