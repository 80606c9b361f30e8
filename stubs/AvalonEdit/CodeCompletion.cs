// Stand-in for the AvalonEdit text editor library (ICSharpCode.AvalonEdit), which the package
// registry here does not serve: the completion popup and its list, with the members the WPF
// tools part calls. The chosen item completes the range from StartOffset to the caret.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.CodeCompletion
{
    public interface ICompletionData
    {
        ImageSource Image { get; }
        string Text { get; }
        object Content { get; }
        object Description { get; }
        double Priority { get; }
        void Complete(TextArea textArea, ISegment completionSegment, EventArgs insertionRequestEventArgs);
    }

    public class CompletionList : ListBox
    {
        public CompletionList()
        {
            ItemsSource = CompletionData;
            DisplayMemberPath = "Content";
            MouseDoubleClick += (s, e) => RequestInsertion(e);
        }

        public event EventHandler InsertionRequested;
        public IList<ICompletionData> CompletionData { get; } = new ObservableCollection<ICompletionData>();
        /// <summary>When true, items that do not match the typed text are hidden (kept for the callers; this list never hides).</summary>
        public bool IsFiltering { get; set; } = true;
        public new ICompletionData SelectedItem { get { return base.SelectedItem as ICompletionData; } set { base.SelectedItem = value; } }

        /// <summary>Selects the first item whose text starts with the given text.</summary>
        public void SelectItem(string text)
        {
            SelectedItem = CompletionData.FirstOrDefault(item => item.Text.StartsWith(text ?? "", StringComparison.OrdinalIgnoreCase))
                ?? CompletionData.FirstOrDefault();
        }

        public void RequestInsertion(EventArgs e) { InsertionRequested?.Invoke(this, e); }
    }

    public class CompletionWindow : Window
    {
        private readonly TextArea _textArea;

        public CompletionWindow(TextArea textArea)
        {
            _textArea = textArea;
            StartOffset = EndOffset = textArea.Caret.Offset;
            WindowStyle = WindowStyle.None;
            SizeToContent = SizeToContent.WidthAndHeight;
            ShowActivated = false;
            Owner = Window.GetWindow(textArea);
            if (PresentationSource.FromVisual(textArea.TextView) != null)
            {
                Point position = textArea.TextView.PointToScreen(textArea.Caret.CalculateCaretRectangle().BottomLeft);
                WindowStartupLocation = WindowStartupLocation.Manual;
                Left = position.X;
                Top = position.Y;
            }
            CompletionList = new CompletionList { MaxHeight = 200, MinWidth = 150 };
            Content = CompletionList;
            // This handler completes the item without closing the window, so a double click leaves
            // the window open and only Enter or Tab closes it. AvalonEdit's CompletionWindow
            // closes itself on any insertion request before completing, and it completes the range
            // from StartOffset to EndOffset.
            CompletionList.InsertionRequested += (s, e) =>
            {
                ICompletionData item = CompletionList.SelectedItem;
                if (item != null)
                    item.Complete(_textArea, new SimpleSegment(StartOffset, Math.Max(0, _textArea.Caret.Offset - StartOffset)), e);
            };
            textArea.Caret.PositionChanged += CaretPositionChanged;
            textArea.PreviewKeyDown += TextAreaPreviewKeyDown;
            Closed += (s, e) =>
            {
                textArea.Caret.PositionChanged -= CaretPositionChanged;
                textArea.PreviewKeyDown -= TextAreaPreviewKeyDown;
            };
        }

        public CompletionList CompletionList { get; }
        public int StartOffset { get; set; }
        public int EndOffset { get; set; }

        private void CaretPositionChanged(object sender, EventArgs e)
        {
            int offset = _textArea.Caret.Offset;
            if (offset < StartOffset) { Close(); return; }
            EndOffset = offset;
            CompletionList.SelectItem(_textArea.Document.GetText(StartOffset, offset - StartOffset));
        }

        /// <summary>The keyboard focus stays in the text area, so its keys reach the window first.</summary>
        private void TextAreaPreviewKeyDown(object sender, KeyEventArgs e) { OnKeyDown(e); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            switch (e.Key)
            {
                case Key.Up:
                case Key.Down:
                    int index = CompletionList.SelectedIndex + (e.Key == Key.Up ? -1 : 1);
                    if (index >= 0 && index < CompletionList.Items.Count) CompletionList.SelectedIndex = index;
                    e.Handled = true;
                    break;
                case Key.Enter:
                case Key.Tab:
                    CompletionList.RequestInsertion(e);
                    Close();
                    e.Handled = true;
                    break;
                case Key.Escape:
                    Close();
                    e.Handled = true;
                    break;
            }
        }

        protected override void OnTextInput(TextCompositionEventArgs e)
        {
            base.OnTextInput(e);
            if (!e.Handled) _textArea.RaiseEvent(new TextCompositionEventArgs(e.Device, e.TextComposition) { RoutedEvent = TextCompositionManager.TextInputEvent });
        }
    }
}
