/*
 * Writes the full change log: every pbl, group and changed line it receives, with headers and
 * tails written as soon as each Begin and End call arrives. When built with error info it owns an
 * ErrorTextLogWriter and forwards each call to it, so both files are opened, structured and closed
 * together. Of the changed lines, only those flagged as possibly wrong are forwarded.
 */
using System.IO;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    class SimpleTextLogWriter:TextLogWriterBase, ILogWriter
    {
        private ErrorTextLogWriter _errorWriter;

        public SimpleTextLogWriter()
        { }

        /// <summary>
        /// No output path is given, so both the .log and .err paths are derived from the pbt path
        /// at BeginWritePbt.
        /// </summary>
        public SimpleTextLogWriter(bool genErrInfo)
        {
            if (genErrInfo)
            {
                _errorWriter = new ErrorTextLogWriter();
            }
        }

        public SimpleTextLogWriter(string outPath):base(outPath)
        { }

        public SimpleTextLogWriter(string outPath, bool genErrInfo):base(outPath)
        {
            if (genErrInfo)
            {
                _errorWriter = new ErrorTextLogWriter(outPath);
            }
        }
        #region ILogWriter 成员

        public override void BeginWritePbt(string pbtPath)
        {           
            // The main file is opened first, then the error writer opens its own.
            base.BeginWritePbt(pbtPath);
            if (_errorWriter != null)
            {
                _errorWriter.BeginWritePbt(pbtPath);
            }
        }

        protected override string CreateOutPath(string pbtPath)
        {
            string dir = Path.GetDirectoryName(pbtPath); 
            // E.g. G:\out\Example.pbt gives G:\out\Example.log.
            string path = Path.Combine(dir, Path.GetFileNameWithoutExtension(pbtPath) + ".log");
            return path;
        }

        public override void EndWritePbt()
        {
            base.EndWritePbt();
            if (_errorWriter != null)
            {
                _errorWriter.EndWritePbt();
            }
        }

        public void BeginWritePbl(string pblPath)
        {
            WritePblHeader(pblPath);
            if (_errorWriter != null)
            {
                _errorWriter.BeginWritePbl(pblPath);
            }
            
        }

        public void EndWritePbl()
        {
            // Unlike in the error writer, this tail is written unconditionally.
            WritePblTail();
            if (_errorWriter != null)
            {
                _errorWriter.EndWritePbl();
            }
        }

        public void BeginWriteGroup(string groupPath)
        {
            WriteGroupHeader(groupPath);
            if (_errorWriter != null)
            {
                _errorWriter.BeginWriteGroup(groupPath);
            }      
        }

        public void EndWriteGroup()
        {
            WriteGroupTail();

            if (_errorWriter != null)
            {
                _errorWriter.EndWriteGroup();
            }
        }

        #region void WriteChangedLine(int line, string oldLine, string newLine)
        public void WriteChangedLine(int line, string oldLine, string newLine)
        {
            DoWriteChangedLine(line, oldLine, newLine);         
        }

        #endregion void WriteChangedLine(int line, string oldLine, string newLine)

        #region void WriteChangedLine(int line, string oldLine, string newLine, bool mybeWrong)
        /// <summary>
        /// Every line reaches the .log; only flagged lines also reach the .err, where they trigger
        /// its pending headers.
        /// </summary>
        public void WriteChangedLine(int line, string oldLine, string newLine, bool mybeWrong)
        {
            WriteChangedLine(line, oldLine, newLine);
            if (mybeWrong && _errorWriter != null)
            {
                _errorWriter.WriteChangedLine(line, oldLine, newLine);
            }
        }

        #endregion void WriteChangedLine(int line, string oldLine, string newLine, bool mybeWrong)

        #endregion
    }
}
