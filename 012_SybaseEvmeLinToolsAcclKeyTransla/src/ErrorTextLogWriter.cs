/*
 * Writes the error log, a text file for the whole pbt that lists only the changed lines flagged as
 * possibly wrong. BeginWritePbl and BeginWriteGroup only remember the path and reset flags. The
 * first flagged line then writes any pending pbl and group headers. The End calls write a tail
 * only when that pbl or group received a line, so sections with no flagged lines leave nothing in
 * the file. Opening, closing and the counters come from TextLogWriterBase.
 */
using System.IO;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    class ErrorTextLogWriter:TextLogWriterBase, ILogWriter
    {
        bool _isPblWritten;
        bool _isGroupWritten;

        private string _currentPblPath;
        private string _currentGroupPath;

        private bool _hasWrongLineForPbl;
        private bool _hasWrongLineForGroup;

        public ErrorTextLogWriter()
        { }

        public ErrorTextLogWriter(string outPath)
            : base(outPath)
        { }

        /// <summary>
        /// Puts the log beside the pbt with the extension swapped, e.g. C:\p\app.pbt gives
        /// C:\p\app.err.
        /// </summary>
        protected override string CreateOutPath(string pbtPath)
        {
            string dir = Path.GetDirectoryName(pbtPath);
            string path = Path.Combine(dir, Path.GetFileNameWithoutExtension(pbtPath) + ".err");
            return path;
        }

        #region ILogWriter 成员

        public void BeginWritePbl(string pblPath)
        {
           _currentPblPath = pblPath;
           _isPblWritten = false;
           _hasWrongLineForPbl = false;
        }

        public void EndWritePbl()
        {
            if (_hasWrongLineForPbl)
            {
                WritePblTail();
            }
        }

        public void BeginWriteGroup(string groupPath)
        {
            _currentGroupPath = groupPath;
            _isGroupWritten = false;
            _hasWrongLineForGroup = false;
        }

        public void EndWriteGroup()
        {
            if (_hasWrongLineForGroup)
            {
                WriteGroupTail();
            }
        }

        public void WriteChangedLine(int line, string oldLine, string newLine)
        {
            // Marks both levels so EndWriteGroup and EndWritePbl write their tails; the written
            // flags keep each header to one per pbl and per group.
            _hasWrongLineForGroup = _hasWrongLineForPbl = true;
            if(!_isPblWritten)
            {
                WritePblHeader(_currentPblPath);
                _isPblWritten = true;
            }
            if(!_isGroupWritten)
            {
                WriteGroupHeader(_currentGroupPath);
                _isGroupWritten = true;
            }
            DoWriteChangedLine(line, oldLine, newLine);
        }

        public void WriteChangedLine(int line, string oldLine, string newLine, bool mybeWrong)
        {
            if (mybeWrong)
            {
                WriteChangedLine(line, oldLine, newLine);
            }
        }

        #endregion
    }
}
