/*
 * Hosts the search and replace panel over an AvalonEdit text area by making it the single visual
 * child of a WPF adorner. The constructor attaches the panel to the visual tree. The child count
 * and child lookup report the panel to WPF for rendering and hit testing, and arrange stretches it
 * over the adorned area.
 */
#region Using Directives

using System;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

using ICSharpCode.AvalonEdit.Editing;

#endregion

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// Panel adorner for AvalonEdit.
    /// This class is used to add the search and replace panel to the AvalonEdit text area.
    /// </summary>
    internal class SearchReplacePanelAdorner : Adorner
    {
        #region Private Fileds 

        private SearchReplacePanel _panel;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a panel adorner.
        /// </summary>
        /// <param name="textArea">Target avalonEdit text area.</param>
        /// <param name="panel">Target search panel.</param>
        public SearchReplacePanelAdorner(TextArea textArea, SearchReplacePanel panel) 
            : base(textArea)
        {
            //Record search panel.
            _panel = panel;

            //Add panel to visual children.
            AddVisualChild(panel);
        }
        
        #endregion

        /// <summary>
        /// Gets visual children counts.
        /// </summary>
        protected override int VisualChildrenCount
        {
            get { return 1; }
        }
        
        /// <summary>
        /// Gets visual child from its index.
        /// </summary>
        /// <param name="index">Index.</param>
        /// <returns>Visual child.</returns>
        protected override Visual GetVisualChild(int index)
        {
            // Index 0 is the only valid child, matching the count of one; any other index throws.
            if (index != 0)
                throw new ArgumentOutOfRangeException();
            return _panel;
        }

        /// <summary>
        /// Arranges search panel.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // The panel is offered the full adorned size from the top-left corner, but the adorner
            // reports back the panel's actual size after arranging.
            _panel.Arrange(new Rect(new Point(0, 0), finalSize));
            return new Size(_panel.ActualWidth, _panel.ActualHeight);
        }
    }
}
