/*
 * Adds Tab and Shift+Tab navigation between the tab order text boxes shown on the designer
 * surface. The constructor binds both gestures to selection commands in one task. Each handler
 * scans the adorner panels twice: first to find the focused text box and its number, then to pick
 * the box whose number comes next in the chosen direction, wrapping around at the ends. The
 * numbers displayed in the boxes, not the model, decide the order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Windows.Design.Interaction;
using Microsoft.Windows.Design.Model;

namespace Sybase.EvmeLin.WPF.Controls.VisualStudio.Design
{
    /// <summary>
    /// Defines a tool for keyboard navigation between the tab order adorners.
    /// </summary>
    internal class TabTool : Tool
    {
        public TabTool()
        {
            // One task holds both command bindings and their key gestures, so this navigation
            // applies while this tool is current.
            var selectNextWithTabTask = new Task();
            selectNextWithTabTask.CommandBindings.Add(new CommandBinding(SelectionCommands.SelectNext, this.OnSelectNext));
            selectNextWithTabTask.CommandBindings.Add(new CommandBinding(SelectionCommands.SelectPrevious, this.OnSelectPrevious));
            selectNextWithTabTask.InputBindings.Add(new InputBinding(SelectionCommands.SelectNext, new KeyGesture(Key.Tab)));
            selectNextWithTabTask.InputBindings.Add(new InputBinding(SelectionCommands.SelectPrevious, new KeyGesture(Key.Tab, ModifierKeys.Shift)));
            this.Tasks.Add(selectNextWithTabTask);
        }

        private void OnSelectNext(object sender, ExecutedRoutedEventArgs e)
        {
            DesignerView designerView = DesignerView.FromContext(this.Context);
            if (null != designerView)
            {
                var adorners = designerView.Adorners;
                TextBox currentTabEditGlyph = null;
                // With no focused text box the current number stays 0, so Tab goes to the smallest
                // number above 0.
                short currentTabOrder = 0;
                foreach (AdornerPanel adorner in adorners)
                {
                    // Only the first child of each panel is inspected, which is where
                    // TabAdornerProvider places its text box.
                    TextBox tabEditGlyph = adorner.Children[0] as TextBox;
                    if ((tabEditGlyph != null) && tabEditGlyph.IsFocused)
                    {
                        currentTabEditGlyph = tabEditGlyph;
                        short.TryParse(tabEditGlyph.Text, out currentTabOrder);
                    }
                }
                TextBox targetTabEditGlyph = null;
                // The target tracks the smallest number above the current one. The next candidate
                // tracks the smallest of the rest and is used to wrap around.
                short targetTabOrder = short.MaxValue;
                TextBox nextTabEditGlyph = null;
                short nextTabOrder = short.MaxValue;
                foreach (AdornerPanel adorner in adorners)
                {
                    TextBox tabEditGlyph = adorner.Children[0] as TextBox;
                    if ((tabEditGlyph != null) && (tabEditGlyph != currentTabEditGlyph))
                    {
                        short tabOrder;
                        // Boxes whose text is not a valid short are left out.
                        if (!short.TryParse(tabEditGlyph.Text, out tabOrder))
                        {
                            continue;
                        }
                        // Example: with numbers 10, 20, 30 and 20 focused, 30 is chosen. With 30
                        // focused nothing is above it, so the wrap candidate 10 is chosen. A box
                        // equal to the focused number is never a target, only a wrap candidate.
                        if ((tabOrder > currentTabOrder) && (tabOrder < targetTabOrder))
                        {
                            targetTabOrder = tabOrder;
                            targetTabEditGlyph = tabEditGlyph;
                        }
                        else if (tabOrder < nextTabOrder)
                        {
                            nextTabOrder = tabOrder;
                            nextTabEditGlyph = tabEditGlyph;
                        }
                    }
                }
                // When nothing is above the current number, every box went to the wrap branch, so
                // this picks the lowest number overall and Tab wraps from the end of the order to
                // its start.
                if ((null == targetTabEditGlyph) && (null != nextTabEditGlyph))
                {
                    targetTabEditGlyph = nextTabEditGlyph;
                }
                if (null != targetTabEditGlyph)
                {
                    // Text is selected before focus moves, so typing replaces the whole number.
                    targetTabEditGlyph.SelectAll();
                    targetTabEditGlyph.Focus();
                }
            }
        }

        /// <summary>
        /// Mirrors OnSelectNext: the target is the largest number below the current one, and the
        /// fallback wraps to the largest number overall. Example: with 10, 20, 30 and 10 focused,
        /// Shift+Tab goes to 30. With nothing focused the current number is 0, so it starts from
        /// the highest number unless some are negative.
        /// </summary>
        private void OnSelectPrevious(object sender, ExecutedRoutedEventArgs e)
        {
            DesignerView designerView = DesignerView.FromContext(this.Context);
            if (null != designerView)
            {
                var adorners = designerView.Adorners;
                TextBox currentTabEditGlyph = null;
                short currentTabOrder = 0;
                foreach (AdornerPanel adorner in adorners)
                {
                    TextBox tabEditGlyph = adorner.Children[0] as TextBox;
                    if ((tabEditGlyph != null) && tabEditGlyph.IsFocused)
                    {
                        currentTabEditGlyph = tabEditGlyph;
                        short.TryParse(tabEditGlyph.Text, out currentTabOrder);
                    }
                }
                TextBox targetTabEditGlyph = null;
                short targetTabOrder = short.MinValue;
                TextBox previousTabEditGlyph = null;
                short previousTabOrder = short.MinValue;
                foreach (AdornerPanel adorner in adorners)
                {
                    TextBox tabEditGlyph = adorner.Children[0] as TextBox;
                    if ((tabEditGlyph != null) && (tabEditGlyph != currentTabEditGlyph))
                    {
                        short tabOrder;
                        if (!short.TryParse(tabEditGlyph.Text, out tabOrder))
                        {
                            continue;
                        }
                        if ((tabOrder < currentTabOrder) && (tabOrder > targetTabOrder))
                        {
                            targetTabOrder = tabOrder;
                            targetTabEditGlyph = tabEditGlyph;
                        }
                        else if (tabOrder > previousTabOrder)
                        {
                            previousTabOrder = tabOrder;
                            previousTabEditGlyph = tabEditGlyph;
                        }
                    }
                }
                if ((null == targetTabEditGlyph) && (null != previousTabEditGlyph))
                {
                    targetTabEditGlyph = previousTabEditGlyph;
                }
                if (null != targetTabEditGlyph)
                {
                    targetTabEditGlyph.SelectAll();
                    targetTabEditGlyph.Focus();
                }
            }
        }
    }
}
