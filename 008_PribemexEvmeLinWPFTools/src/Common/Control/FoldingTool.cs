/*
 * Adds XML code folding to an AvalonEdit text area and keeps it current. Install creates an
 * instance that installs a folding manager and computes the folds once. It then recomputes them
 * whenever the document text changes.
 */
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Folding;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// Folding tool class
    /// </summary>
    class FoldingTool
    {
        TextArea _textArea;
        FoldingManager _foldingManager;
        XmlFoldingStrategy _xmlFoldingStrategy;

        /// <summary>
        /// Insert folding rule
        /// </summary>
        /// <param name="textArea"></param>
        public static void Install(TextArea textArea)
        {
            // The instance is not kept in a field; the TextChanged subscription refers to it for
            // as long as the document lives.
            new FoldingTool(textArea);
        }

        private FoldingTool(TextArea textArea)
        {
            _xmlFoldingStrategy = new XmlFoldingStrategy();
            _textArea = textArea;
            _foldingManager = FoldingManager.Install(_textArea);
            _xmlFoldingStrategy.UpdateFoldings(_foldingManager, _textArea.Document);
            _textArea.Document.TextChanged += new System.EventHandler(FoldingChanged);
        }

        private void FoldingChanged(object sender, System.EventArgs e)
        {
            // Rebuilds the folds over the whole document on every edit.
            _xmlFoldingStrategy.UpdateFoldings(_foldingManager, _textArea.Document);
        }
    }
}
