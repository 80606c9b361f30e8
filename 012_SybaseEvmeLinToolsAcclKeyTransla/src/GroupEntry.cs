/*
 * Holds one changed line of a source file, with its 1-based line number and its text before and
 * after translation, so it can be replayed into the logs later.
 */
using System;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    class GroupEntry
    {
        private int _line;
        private string _oldLine;
        private string _newLine;
        public GroupEntry(int line, string oldLine, string newLine)
        {
            _line = line;
            _oldLine = oldLine;
            _newLine = newLine;
        }

        public int Line
        {
            get
            {
                return _line;
            }
        }

        public string OldLine
        {
            get
            {
                return _oldLine;
            }
        }

        public string NewLine
        {
            get
            {
                return _newLine;
            }
        }

        /// <summary>
        /// True when the original line lacks "this.text" in any casing. E.g. this.Text =
        /// "&amp;File" gives false, while m_file.text = "&amp;File" gives true and so goes to the
        /// error log as well.
        /// </summary>
        public bool MybeWrong()
        {
            //对string.Compare(text,"this.text",StringComparable.OrdialIgnoreCase)无效type不考虑
            return !(OldLine.ToLower().Contains("this.text"));
        }
    }
}
