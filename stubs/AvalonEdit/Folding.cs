// Stand-in for the AvalonEdit text editor library (ICSharpCode.AvalonEdit), which the package
// registry here does not serve: the folding manager of a text area and the XML folding
// strategy, which finds the elements that span more than one line.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit.Folding
{
    public class NewFolding
    {
        public int StartOffset { get; set; }
        public int EndOffset { get; set; }
        public string Name { get; set; }
    }

    public class FoldingManager
    {
        private readonly List<NewFolding> _foldings = new List<NewFolding>();
        private FoldingManager() { }

        /// <summary>
        /// The text area is ignored and nothing is drawn or collapsed here; AvalonEdit installs a
        /// folding margin and element generator in it.
        /// </summary>
        public static FoldingManager Install(TextArea textArea) { return new FoldingManager(); }

        /// <summary>Replaces the foldings; when the text has an error from firstErrorOffset on, the foldings after it stay.</summary>
        public void UpdateFoldings(IEnumerable<NewFolding> newFoldings, int firstErrorOffset)
        {
            if (firstErrorOffset < 0) _foldings.Clear();
            else _foldings.RemoveAll(folding => folding.StartOffset < firstErrorOffset);
            _foldings.InsertRange(0, newFoldings);
        }
    }

    public class XmlFoldingStrategy
    {
        public void UpdateFoldings(FoldingManager manager, TextDocument document)
        {
            int firstErrorOffset;
            manager.UpdateFoldings(CreateNewFoldings(document, out firstErrorOffset), firstErrorOffset);
        }

        public IEnumerable<NewFolding> CreateNewFoldings(TextDocument document, out int firstErrorOffset)
        {
            var foldings = new List<NewFolding>();
            var open = new Stack<KeyValuePair<string, int>>();
            firstErrorOffset = -1;
            try
            {
                using (var reader = new XmlTextReader(new StringReader(document.Text)))
                {
                    reader.XmlResolver = null;
                    while (reader.Read())
                    {
                        // Only elements fold here; AvalonEdit's XML strategy also folds comments
                        // that span lines.
                        if (reader.NodeType == XmlNodeType.Element && !reader.IsEmptyElement)
                            open.Push(new KeyValuePair<string, int>(reader.Name, document.GetOffset(reader.LineNumber, reader.LinePosition - 1)));
                        else if (reader.NodeType == XmlNodeType.EndElement && open.Count > 0)
                        {
                            var start = open.Pop();
                            int end = document.GetOffset(reader.LineNumber, reader.LinePosition + reader.Name.Length + 1);
                            if (document.GetLineByOffset(start.Value).LineNumber < reader.LineNumber)
                                foldings.Add(new NewFolding { StartOffset = start.Value, EndOffset = end, Name = "<" + start.Key + ">" });
                        }
                    }
                }
            }
            catch (XmlException ex)
            {
                firstErrorOffset = document.GetOffset(ex.LineNumber, ex.LinePosition);
            }
            foldings.Sort((a, b) => a.StartOffset.CompareTo(b.StartOffset));
            return foldings;
        }
    }
}
