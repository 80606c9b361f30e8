/*
 * Extends the AvalonEdit editor with two bindable dependency properties and caret reporting.
 * Assigning a TextEditorSetting applies its Options and IndentationStrategy through a change
 * callback. Assigning FileName copies the string onto the document. While running, the editor
 * writes the caret's line and column into the current Setting object on each caret move and on
 * focus, so a bound view can display them. The constructor also removes the command and key
 * bindings for DeleteLine and IndentSelection from the text area, so their shortcuts no longer
 * act.
 */
using ICSharpCode.AvalonEdit;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class TextEditorEx : TextEditor
    {
        /// <summary>
        /// The metadata default is one TextEditorSetting created once and shared by every editor
        /// that has not set its own; the constructor replaces it per instance.
        /// </summary>
        public static readonly DependencyProperty SettingProperty =
           DependencyProperty.Register(
               "Setting", typeof(TextEditorSetting),
               typeof(TextEditorEx),
               new PropertyMetadata(new TextEditorSetting(), SettingChangedCallback));

        /// <summary>
        /// Defaults to an empty string; the callback fires only on an actual change, so assigning
        /// an empty name at start leaves Document.FileName untouched.
        /// </summary>
        public static readonly DependencyProperty FileNameProperty =
          DependencyProperty.Register(
              "FileName", typeof(string),
              typeof(TextEditorEx),
              new PropertyMetadata("", FileNameChangedCallback));

        public TextEditorEx()
        {
            // SetCurrentValue gives this editor its own setting object, and because the value
            // differs from the default it runs SettingChangedCallback, so options apply at once;
            // it keeps the value source unchanged, so a later binding or style still takes effect.
            SetCurrentValue(SettingProperty, new TextEditorSetting());
            RemoveBindings();
            // Hooked in the constructor so Setting follows the caret from the first move.
            RegistChangedEvent();
        }

        public TextEditorSetting Setting
        {
            get { return (TextEditorSetting)GetValue(SettingProperty); }
            set { SetValue(SettingProperty, value); }
        }

        public string FileName
        {
            get { return (string)GetValue(FileNameProperty); }
            set { SetValue(FileNameProperty, value); }
        }

        private static void FileNameChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextEditorEx)
            {
                TextEditorEx ctl = (d as TextEditorEx);
                // A null new value fails the type test, so clearing FileName keeps the document's
                // previous name.
                if (e.NewValue is string)
                {
                    string val = (e.NewValue as string);
                    ctl.Document.FileName = val;
                }
            }
        }

        private static void SettingChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is TextEditorEx)
            {
                TextEditorEx ctl = (d as TextEditorEx);
                // Null fails the type test too, so assigning null keeps the previous options and
                // indentation strategy, while the getter then returns null and caret updates are
                // skipped.
                if (e.NewValue is TextEditorSetting)
                {
                    TextEditorSetting setting = (e.NewValue as TextEditorSetting);
                    ctl.Options = setting.Options;
                    ctl.TextArea.IndentationStrategy = setting.IndentationStrategy;
                }
            }
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);

            // Refreshes the position on focus as well, so Setting shows this editor's caret even
            // when focus arrives without a caret move.
            if (Setting != null)
            {
                var caret = TextArea.Caret;
                Setting.Line = caret.Line;
                Setting.Column = caret.Column;
                Setting.Char = caret.Location.Column;
            }
        }

        private void RegistChangedEvent()
        {
            // Removing before adding keeps the handler from being attached twice if this runs
            // again.
            TextArea.Caret.PositionChanged -= OnPositionChanged;
            TextArea.Caret.PositionChanged += OnPositionChanged;
        }

        private void OnPositionChanged(object sender, System.EventArgs e)
        {
            if (Setting != null)
            {
                var caret = TextArea.Caret;
                Setting.Line = caret.Line;
                Setting.Column = caret.Column;
                Setting.Char = caret.Location.Column;
            }
        }

        private void RemoveBindings()
        {
            // Only these two commands are removed; every other default editing binding stays
            // active.
            var commands = new RoutedCommand[] {
                AvalonEditCommands.DeleteLine,
                AvalonEditCommands.IndentSelection
            };

            this.RemoveCommandBindings(commands);
            this.RemoveInputBindings(commands);
        }

        private void RemoveCommandBindings(params ICommand[] commands)
        {
            if (this.TextArea.CommandBindings == null
                || commands == null
                || commands.Length <= 0)
            {
                return;
            }

            // Matches are collected into a list first, because removing from the collection while
            // enumerating it would break the enumeration.
            var toRemoves = this.TextArea.CommandBindings
                .OfType<CommandBinding>()
                .Where(x => commands.Contains(x.Command))
                .ToList();

            foreach(var toRemove in toRemoves)
            {
                this.TextArea.CommandBindings.Remove(toRemove);
            }
        }

        private void RemoveInputBindings(params ICommand[] commands)
        {
            if (this.TextArea.InputBindings == null
                || commands == null
                || commands.Length <= 0)
            {
                return;
            }

            // Input bindings are matched by their Command, so every key gesture mapped to either
            // command goes, gathered first for the same reason.
            var toRemoves = this.TextArea.InputBindings
                .OfType<InputBinding>()
                .Where(x => commands.Contains(x.Command))
                .ToList();

            foreach(var toRemove in toRemoves)
            {
                this.TextArea.InputBindings.Remove(toRemove);
            }
        }
    }
}
