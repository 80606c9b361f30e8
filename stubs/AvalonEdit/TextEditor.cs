// Stand-in for the AvalonEdit text editor library (ICSharpCode.AvalonEdit), which the package
// registry here does not serve: the editor control that hosts one text area, its options,
// commands, highlighting lookup and indentation contract, with the members the WPF tools part calls.
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

namespace ICSharpCode.AvalonEdit
{
    public class TextEditorOptions
    {
        /// <summary>
        /// Stored only here; AvalonEdit draws a highlight behind the caret's line when it is true.
        /// </summary>
        public bool HighlightCurrentLine { get; set; }
    }

    public static class AvalonEditCommands
    {
        public static readonly RoutedCommand DeleteLine = new RoutedCommand("DeleteLine", typeof(TextEditor),
            new InputGestureCollection { new KeyGesture(Key.D, ModifierKeys.Control) });
        public static readonly RoutedCommand IndentSelection = new RoutedCommand("IndentSelection", typeof(TextEditor),
            new InputGestureCollection { new KeyGesture(Key.I, ModifierKeys.Control) });
    }

    public class TextEditor : Control, IServiceProvider
    {
        public static readonly DependencyProperty DocumentProperty = DependencyProperty.Register("Document",
            typeof(TextDocument), typeof(TextEditor), new FrameworkPropertyMetadata(null,
                (d, e) => ((TextEditor)d).TextArea.Document = (TextDocument)e.NewValue));
        public static readonly DependencyProperty OptionsProperty = DependencyProperty.Register("Options",
            typeof(TextEditorOptions), typeof(TextEditor), new FrameworkPropertyMetadata(new TextEditorOptions()));
        public static readonly DependencyProperty SyntaxHighlightingProperty = DependencyProperty.Register("SyntaxHighlighting",
            typeof(IHighlightingDefinition), typeof(TextEditor));
        public static readonly DependencyProperty IsModifiedProperty = DependencyProperty.Register("IsModified",
            typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty ShowLineNumbersProperty = DependencyProperty.Register("ShowLineNumbers",
            typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false));
        public static readonly DependencyProperty WordWrapProperty = DependencyProperty.Register("WordWrap",
            typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false));

        public TextEditor()
        {
            TextArea = new TextArea();
            AddVisualChild(TextArea);
            AddLogicalChild(TextArea);
            Document = new TextDocument();
        }

        public TextArea TextArea { get; }
        public TextDocument Document { get { return (TextDocument)GetValue(DocumentProperty); } set { SetValue(DocumentProperty, value); } }
        public TextEditorOptions Options { get { return (TextEditorOptions)GetValue(OptionsProperty); } set { SetValue(OptionsProperty, value); } }
        public IHighlightingDefinition SyntaxHighlighting { get { return (IHighlightingDefinition)GetValue(SyntaxHighlightingProperty); } set { SetValue(SyntaxHighlightingProperty, value); } }
        /// <summary>
        /// Edits never set this here, so it changes only through Load or a caller; AvalonEdit sets
        /// it on any change through its undo stack.
        /// </summary>
        public bool IsModified { get { return (bool)GetValue(IsModifiedProperty); } set { SetValue(IsModifiedProperty, value); } }
        /// <summary>
        /// ShowLineNumbers and WordWrap are stored only here; AvalonEdit shows a line number margin
        /// and wraps long lines for them.
        /// </summary>
        public bool ShowLineNumbers { get { return (bool)GetValue(ShowLineNumbersProperty); } set { SetValue(ShowLineNumbersProperty, value); } }
        public bool WordWrap { get { return (bool)GetValue(WordWrapProperty); } set { SetValue(WordWrapProperty, value); } }
        public Encoding Encoding { get; set; } = Encoding.UTF8;

        public string Text { get { return TextArea.Document.Text; } set { TextArea.Document.Text = value; TextArea.Caret.Offset = 0; } }
        public int CaretOffset { get { return TextArea.Caret.Offset; } set { TextArea.Caret.Offset = value; } }
        public int SelectionStart { get { return TextArea.Selection.IsEmpty ? CaretOffset : TextArea.Selection.StartOffset; } }
        public int SelectionLength { get { return TextArea.Selection.Length; } }

        public void Select(int start, int length)
        {
            TextArea.Selection = new Selection(start, length);
            TextArea.Caret.Offset = start + length;
        }
        /// <summary>
        /// The line and column are ignored here; AvalonEdit scrolls the given position into view.
        /// </summary>
        public void ScrollTo(int line, int column) { TextArea.BringIntoView(); }
        public void Clear() { Text = ""; }

        public void Load(string fileName)
        {
            using (var reader = new StreamReader(fileName, Encoding, true))
            {
                Text = reader.ReadToEnd();
                Encoding = reader.CurrentEncoding;
            }
            Document.FileName = fileName;
            IsModified = false;
        }

        object IServiceProvider.GetService(Type serviceType) { return TextArea.TextView.Services.GetService(serviceType); }

        protected override int VisualChildrenCount { get { return 1; } }
        protected override Visual GetVisualChild(int index) { return TextArea; }
        protected override Size MeasureOverride(Size constraint) { TextArea.Measure(constraint); return TextArea.DesiredSize; }
        protected override Size ArrangeOverride(Size arrangeBounds) { TextArea.Arrange(new Rect(arrangeBounds)); return arrangeBounds; }
    }
}

namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    /// <summary>Looks up highlighting definitions by name (this stand-in knows XML only, and does not colour).</summary>
    public class HighlightingManager
    {
        private class Definition : IHighlightingDefinition
        {
            public string Name { get; set; }
        }
        public static HighlightingManager Instance { get; } = new HighlightingManager();
        public IHighlightingDefinition GetDefinition(string name)
        {
            return string.Equals(name, "XML", StringComparison.OrdinalIgnoreCase) ? new Definition { Name = "XML" } : null;
        }
    }
}

namespace ICSharpCode.AvalonEdit.Indentation
{
    public interface IIndentationStrategy
    {
        void IndentLine(TextDocument document, DocumentLine line);
        void IndentLines(TextDocument document, int beginLine, int endLine);
    }
}

namespace ICSharpCode.AvalonEdit.Indentation.CSharp
{
    /// <summary>Declared for the callers' using directive; nothing calls it.</summary>
    public class CSharpIndentationStrategy
    {
    }
}
