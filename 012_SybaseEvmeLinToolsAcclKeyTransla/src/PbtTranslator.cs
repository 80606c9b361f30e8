/*
 * Drives a whole run for one pbt file. It loads the pbt as XML and, for every SubProject under an
 * ItemGroup, translates the folder that holds the referenced pbl. Afterwards it copies the pbt
 * itself to the output directory when copying is on, and saves the collected log tree if logging
 * is enabled. The output root is created in the constructor so that later steps can write into it.
 */
using System;
using System.Xml;
using System.IO;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{    
    class PbtTranslator:TranslatorBase
    {
        string _outDir;
        bool _fileCopied;
        bool _logged;

        IPbtLogger _logger;

        /// <summary>
        /// Defaults to copying untouched files and to no logging.
        /// </summary>
        public PbtTranslator(string path,string outDir):this(path, outDir, true, false)
        { }      

        public PbtTranslator(string path, string outDir, bool fileCopied,bool logged)
            : base(path)
        {
            _outDir = outDir;
            _fileCopied = fileCopied;
            _logged = logged;
            if(!String.IsNullOrEmpty(_outDir) && !Directory.Exists(_outDir))
            {
                Directory.CreateDirectory(_outDir);
            }            
        }

        public string OutDir
        {
            get
            {
                return _outDir;
            }
        }

        public bool FileCopied
        {
            get
            {
                return _fileCopied;
            }
        }

        public IPbtLogger Logger
        {
            get
            {
                if (_logger == null)
                {
                    if (!String.IsNullOrEmpty(OutDir))
                    {
                        // The log files take this path's folder and name, e.g. G:\out\Example.pbt
                        // leads to G:\out\Example.log and G:\out\Example.err.
                        _logger = new PbtLogger(Path.Combine(OutDir,Path.GetFileName(FilePath)));
                    }
                    else
                    {
                        _logger = new PbtLogger(FilePath);
                    }
                }
                return _logger;
            }
        }

        public bool Logged
        {
            get 
            {
                return _logged;
            }
        }
     
        public override void Translate()
        {
            XmlDataDocument pbtDoc = new XmlDataDocument();
            pbtDoc.Load(FilePath);

            XmlNodeList itemGroups = pbtDoc.DocumentElement.GetElementsByTagName("ItemGroup");
            XmlElement itemGroup;

            XmlNodeList subProjects;

            string relativePath;
            string pblPath;
            string actualPath;
            foreach (XmlElement node in itemGroups)
            {
                itemGroup = node;
                // GetElementsByTagName searches all descendants, not only direct children.
                subProjects = itemGroup.GetElementsByTagName("SubProject");
                foreach (XmlElement subproject in subProjects)
                {
                    // Include is relative to the pbt folder, and only its folder is kept, e.g.
                    // lib\app.pbl under C:\proj gives C:\proj\lib.
                    relativePath = subproject.GetAttribute("Include");
                    pblPath = Path.Combine(Path.GetDirectoryName(FilePath), relativePath);
                    actualPath = Path.GetDirectoryName(pblPath);
                    ITranslator translator = new PblTranslator(actualPath, this);
                    translator.Translate();
                }
            }
            if(_fileCopied)
            {
                CopyFile();
            }
            // Runs after all pbls, so the log holds every change of the run.
            if(Logged && Logger != null)
            {
                Logger.Save();
            }
        }

        private void CopyFile()
        {
            if (!String.IsNullOrEmpty(OutDir))
            {
                string desPath = Path.Combine(OutDir, Path.GetFileName(FilePath));
                File.Copy(FilePath, desPath, true);
            }
        }
    }
}
