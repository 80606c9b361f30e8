/*
 * Carries the command-line settings from Program.Parse to the backup step and to PbtTranslator. By
 * default there is no pbt path and no output directory, copying of untranslated files is on, and
 * backup and logging are off.
 */
using System;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    class Options
    {
        private string _pbtPath;
        /// <summary>
        /// Empty means files are translated in place beside the originals.
        /// </summary>
        private string _outDir;
        /// <summary>
        /// True by default, so untouched files are copied to the output directory unless /fc:false
        /// is given.
        /// </summary>
        private bool _fileCopied;
        private bool _backup;
        private bool _logged;

        public Options()
        {
            _pbtPath = String.Empty;
            _outDir = String.Empty;
            _fileCopied = true;
            _backup = false;
            _logged = false;
        }

        public string PbtPath
        {
            get
            {
                return _pbtPath;
            }
            set
            {
                _pbtPath = value;
            }
        }

        public string OutDir
        {
            get
            {
                return _outDir;
            }
            set
            {
                _outDir = value;
            }
        }

        public bool FileCopied
        {
            get
            {
                return _fileCopied;
            }
            set
            {
                _fileCopied = value;
            }
        }

        public bool Backup
        {
            get
            {
                return _backup;
            }
            set
            {
                _backup = value;
            }
        }

        public bool Logged
        {
            get
            {
                return _logged;
            }
            set
            {
                _logged = value;
            }
        }
    }
}
