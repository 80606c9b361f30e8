/*
 * The find and replace panel of the XML editor. Install lays it over a text area through
 * SearchReplacePanelAdorner; Open shows it and focuses the pattern box. The pattern is searched
 * as plain text or as a regular expression, optionally case sensitive and for whole words only,
 * and the match found is selected in the editor.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using ICSharpCode.AvalonEdit.Editing;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public partial class SearchReplacePanel : UserControl
    {
        private TextArea _textArea;
        private SearchReplacePanelAdorner _adorner;
        private bool _isOpen;

        private SearchReplacePanel()
        {
            InitializeComponent();
        }

        /// <summary>Creates the panel of a text area; it stays hidden until Open.</summary>
        public static SearchReplacePanel Install(TextArea textArea)
        {
            var panel = new SearchReplacePanel();
            panel._textArea = textArea;
            panel._adorner = new SearchReplacePanelAdorner(textArea, panel);
            panel.expander.Checked += (sender, e) => panel.replacePanel.Visibility = Visibility.Visible;
            panel.expander.Unchecked += (sender, e) => panel.replacePanel.Visibility = Visibility.Collapsed;
            panel.CommandBindings.Add(new CommandBinding(SearchCommandsEx.ReplaceNext, (sender, e) => panel.ReplaceNext()));
            panel.CommandBindings.Add(new CommandBinding(SearchCommandsEx.ReplaceAll, (sender, e) => panel.ReplaceAll()));
            textArea.CommandBindings.Add(new CommandBinding(ApplicationCommands.Find, (sender, e) => panel.Open()));
            return panel;
        }

        public void Open()
        {
            if (!_isOpen)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(_textArea);
                if (layer == null) return;
                layer.Add(_adorner);
                _isOpen = true;
            }
            if (!_textArea.Selection.IsEmpty)
            {
                string selected = _textArea.Document.GetText(_textArea.Selection.SurroundingSegment);
                if (!selected.Contains("\n")) searchTextBox.Text = selected;
            }
            searchTextBox.Focus();
            searchTextBox.SelectAll();
        }

        public void Close()
        {
            if (!_isOpen) return;
            AdornerLayer.GetAdornerLayer(_textArea)?.Remove(_adorner);
            _isOpen = false;
            _textArea.Focus();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Enter)
            {
                if (Keyboard.Modifiers == ModifierKeys.Shift) FindPrevious(); else FindNext();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                Close();
                e.Handled = true;
            }
        }

        /// <summary>The pattern as a regular expression, or null (with the error shown) when it is not valid.</summary>
        private Regex CreateRegex()
        {
            ShowMessage(null);
            if (string.IsNullOrEmpty(searchTextBox.Text)) return null;
            string pattern = useRegexCheckBox.IsChecked == true ? searchTextBox.Text : Regex.Escape(searchTextBox.Text);
            if (wholeWordsCheckBox.IsChecked == true) pattern = "\\b" + pattern + "\\b";
            try
            {
                return new Regex(pattern, matchCaseCheckBox.IsChecked == true ? RegexOptions.None : RegexOptions.IgnoreCase);
            }
            catch (ArgumentException ex)
            {
                ShowMessage(SearchReplaceLang.ErrorText + " " + ex.Message);
                return null;
            }
        }

        private void ShowMessage(string message)
        {
            messageText.Text = message;
            messageText.Visibility = string.IsNullOrEmpty(message) ? Visibility.Collapsed : Visibility.Visible;
        }

        private bool Select(Match match)
        {
            if (match == null || !match.Success)
            {
                ShowMessage(SearchReplaceLang.NoMatchesFoundText);
                return false;
            }
            _textArea.Selection = Selection.Create(_textArea, match.Index, match.Index + match.Length);
            _textArea.Caret.Offset = match.Index + match.Length;
            return true;
        }

        public void FindNext()
        {
            Regex regex = CreateRegex();
            if (regex == null) return;
            string text = _textArea.Document.Text;
            Match match = regex.Match(text, Math.Min(_textArea.Caret.Offset, text.Length));
            Select(match.Success ? match : regex.Match(text));
        }

        public void FindPrevious()
        {
            Regex regex = CreateRegex();
            if (regex == null) return;
            string text = _textArea.Document.Text;
            int start = _textArea.Selection.IsEmpty ? _textArea.Caret.Offset : _textArea.Selection.SurroundingSegment.Offset;
            Match previous = null, last = null;
            for (Match match = regex.Match(text); match.Success; match = match.NextMatch())
            {
                if (match.Index < start) previous = match;
                last = match;
                if (match.Length == 0) break;
            }
            Select(previous ?? last);
        }

        public void ReplaceNext()
        {
            Regex regex = CreateRegex();
            if (regex == null) return;
            if (!_textArea.Selection.IsEmpty)
            {
                var segment = _textArea.Selection.SurroundingSegment;
                Match match = regex.Match(_textArea.Document.GetText(segment));
                if (match.Success && match.Index == 0 && match.Length == segment.Length)
                {
                    string replacement = useRegexCheckBox.IsChecked == true ? match.Result(replaceTextBox.Text) : replaceTextBox.Text;
                    _textArea.Document.Replace(segment, replacement);
                    _textArea.Selection = Selection.Create(_textArea, segment.Offset, segment.Offset);
                    _textArea.Caret.Offset = segment.Offset + replacement.Length;
                }
            }
            FindNext();
        }

        public void ReplaceAll()
        {
            Regex regex = CreateRegex();
            if (regex == null) return;
            string text = _textArea.Document.Text;
            if (!regex.IsMatch(text))
            {
                ShowMessage(SearchReplaceLang.NoMatchesFoundText);
                return;
            }
            string result = useRegexCheckBox.IsChecked == true
                ? regex.Replace(text, replaceTextBox.Text)
                : regex.Replace(text, match => replaceTextBox.Text);
            _textArea.Document.Replace(0, text.Length, result);
        }

        private void FindNext_Click(object sender, RoutedEventArgs e) { FindNext(); }
        private void FindPrevious_Click(object sender, RoutedEventArgs e) { FindPrevious(); }
        private void Close_Click(object sender, RoutedEventArgs e) { Close(); }
    }
}
