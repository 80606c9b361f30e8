/*
 * Buffers the changed lines of one source file in the order they were logged. Later it replays
 * them to an ILogWriter between BeginWriteGroup and EndWriteGroup, under the group path given at
 * creation.
 */
using System.Collections.Generic;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    class GroupLogger:IGroupLogger
    {
        private string _groupPath;

        private IList<GroupEntry> _entries = new List<GroupEntry>();
        public GroupLogger(string groupPath)
        {
            _groupPath = groupPath;
        }

        #region IGroupLogger 成员

        public void Log(int line, string oldLine, string newLine)
        {
            _entries.Add(new GroupEntry(line, oldLine, newLine));
        }

        #endregion

        public void Write(ILogWriter writer)
        {
            writer.BeginWriteGroup(_groupPath);
            foreach (GroupEntry entry in _entries)
            {
                // Each entry carries its own possibly-wrong flag, so the writer decides which
                // lines also reach the error log.
                writer.WriteChangedLine(entry.Line, entry.OldLine, entry.NewLine, entry.MybeWrong());
            }
            writer.EndWriteGroup();
        }
    }
}
