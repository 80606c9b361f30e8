/*
 * Shared text-log machinery: owns the output StreamWriter, opens it at BeginWritePbt, closes it at
 * EndWritePbt, and writes numbered pbl, group and line sections in between. The counters nest: the
 * pbl count resets per pbt, the group count per pbl header and the line count per group header.
 * Subclasses supply the file name through CreateOutPath. Any write needs BeginWritePbt to have run
 * first, since _writer is null before then.
 */
using System;
using System.IO;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    abstract class TextLogWriterBase
    {
        protected StreamWriter _writer;

        protected int _pblCount;
        protected int _groupCount;
        protected int _lineCount;


        public TextLogWriterBase()
        { }

        public TextLogWriterBase(string outPath)
        {
            _outPath = outPath;
        }

        #region  公共方法

        public virtual void BeginWritePbt(string pbtPath)
        {
            // An outPath from the constructor wins; otherwise the path is derived once and then
            // kept for any later pbt.
            if (String.IsNullOrEmpty(_outPath))
            {
                _outPath = CreateOutPath(pbtPath);
            }
            // CreateText overwrites any log left by an earlier run.
            _writer = File.CreateText(_outPath);
            _pblCount = 0;
        }

        public virtual void EndWritePbt()
        {
            _writer.WriteLine("**********************************************************************************************");
            _writer.WriteLine("The total number of pbls is: " + _pblCount.ToString());
            _writer.Close();
            _writer = null;
        }

        #endregion

        #region 受保护的方法

        protected void WritePblHeader(string pblPath)
        {
            _pblCount++;
            _writer.WriteLine("**********************************************************************************************");
            _writer.WriteLine("The pbl's path is: " + pblPath);
            _writer.WriteLine("");
            _groupCount = 0;
        }

        protected void WritePblTail()
        {
            _writer.WriteLine("The total number of groups is: " + _groupCount.ToString());
        }

        protected void WriteGroupHeader(string groupPath)
        {
            _groupCount++;
            _writer.WriteLine(_groupCount.ToString() + ". The group's path is: " + groupPath);
            _lineCount = 0;
        }

        protected void WriteGroupTail()
        {
           _writer.WriteLine("");
        }

        protected void DoWriteChangedLine(int line, string oldLine, string newLine)
        {
            _lineCount++;
            _writer.WriteLine(_lineCount.ToString() + ") line " + line.ToString());
            _writer.WriteLine("\t" + oldLine);
            _writer.WriteLine("\t" + newLine);
        }

        #endregion

        #region 抽象方法和扩展点方法

        protected abstract string CreateOutPath(string pbtPath);

        protected string _outPath = String.Empty;
        #endregion
    }
}
