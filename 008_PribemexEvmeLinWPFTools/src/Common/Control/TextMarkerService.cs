/*
 * Keeps the error marks of an editor: each mark is a document range with a tool tip. The marks
 * are underlined in red behind the text and their text is drawn in red; ValidationTool creates
 * them, clears them before each check and asks for those under the mouse.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Rendering;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class TextMarker : ISegment
    {
        public int Offset { get; set; }
        public int Length { get; set; }
        public int EndOffset { get { return Offset + Length; } }
        public string ToolTip { get; set; }
    }

    public class TextMarkerService : IBackgroundRenderer, IVisualLineTransformer
    {
        private readonly TextEditor _textEditor;
        private readonly List<TextMarker> _markers = new List<TextMarker>();
        private static readonly Pen UnderlinePen = new Pen(Brushes.Red, 1);

        public TextMarkerService(TextEditor textEditor)
        {
            _textEditor = textEditor;
        }

        public KnownLayer Layer
        {
            get { return KnownLayer.Selection; }
        }

        public TextMarker Create(int offset, int length, string toolTip)
        {
            var marker = new TextMarker { Offset = offset, Length = length, ToolTip = toolTip };
            _markers.Add(marker);
            _textEditor.TextArea.InvalidateVisual();
            return marker;
        }

        public IEnumerable<TextMarker> GetMarkersAtOffset(int offset)
        {
            return _markers.Where(marker => marker.Offset <= offset && offset <= marker.EndOffset).ToList();
        }

        public void Clear()
        {
            _markers.Clear();
            _textEditor.TextArea.InvalidateVisual();
        }

        public void Draw(TextView textView, DrawingContext drawingContext)
        {
            foreach (var marker in _markers.Where(item => item.EndOffset <= textView.Document.TextLength))
            {
                foreach (Rect rect in BackgroundGeometryBuilder.GetRectsForSegment(textView, marker))
                {
                    drawingContext.DrawLine(UnderlinePen, rect.BottomLeft, rect.BottomRight);
                }
            }
        }

        public void Transform(ITextRunConstructionContext context, IList<VisualLineElement> elements)
        {
            foreach (var element in elements)
            {
                int offset = context.VisualLine.StartOffset + element.RelativeTextOffset;
                if (_markers.Any(marker => marker.Offset < offset + element.DocumentLength && offset < marker.EndOffset))
                {
                    element.TextRunProperties.SetForegroundBrush(Brushes.Red);
                }
            }
        }
    }
}
