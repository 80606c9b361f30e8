/*
 * Processes one pbl folder. Each .srm file directly inside it is translated by a GroupTranslator.
 * Other files are copied to the pbl output folder when an output directory is set and file copying
 * is on. The pbl logger is created lazily from the pbt logger and shared by all group translators
 * of this folder.
 */
using System;
using System.IO;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    class PblTranslator:TranslatorBase
    {
        PbtTranslator _parent;
        IPblLogger _logger;
        string _outDir;

        public PblTranslator(string path, PbtTranslator parent)
            : base(path)
        {
            _parent = parent;
            // Runs after _parent is assigned, because GetOutDir reads Parent.OutDir.
            _outDir = GetOutDir();        
        }

        private string GetOutDir()
        {
            string parentOutDir = Parent.OutDir;
            //如果没有输出目录,直接返回空字符串
            if (String.IsNullOrEmpty(parentOutDir))
            {
                return String.Empty;
            }

            // E.g. output G:\out and folder C:\proj\lib give G:\out\lib.
            string pblOutDir = System.IO.Path.Combine(parentOutDir, Path.GetFileName(FilePath));
            return pblOutDir;
        }      

        public PbtTranslator Parent
        {
            get
            {
                return _parent;
            }
        }


        /// <summary>
        /// Keyed by the output folder when there is one, so log paths point at the copies.
        /// </summary>
        public IPblLogger Logger
        {
            get
            {
                if (_logger == null)
                {
                    if (!String.IsNullOrEmpty(OutDir))
                    {
                        _logger = Parent.Logger.Create(OutDir);
                    }
                    else
                    {
                        _logger = Parent.Logger.Create(FilePath);
                    }
                }
                return _logger;
            }
        }

        //将在该目录下生成临时文件和group文件
        public string OutDir
        {
            get
            {
                return _outDir;
            }
        }

        public override void Translate()
        {
            // FilePath is a folder here; only its top-level files are listed.
            string[] files = Directory.GetFiles(FilePath);
            foreach (string file in files)
            {
                if (NeedTranslated(file))
                {
                    ITranslator translator = new GroupTranslator(file, this);
                    translator.Translate();
                }
                else if (!String.IsNullOrEmpty(OutDir) && Parent.FileCopied)
                {
                    CopyFile(file);
                }
            }
        }

        private void CopyFile(string file)
        {
            if (!Directory.Exists(OutDir))
            {
                Directory.CreateDirectory(OutDir);
            }
            string desFile = Path.Combine(OutDir, Path.GetFileName(file));
            // Overwrites an existing copy.
            File.Copy(file, desFile, true);
        }

        private bool NeedTranslated(string file)
        {
            string ext = Path.GetExtension(file);
            // Only an extension of exactly .srm passes, compared case-sensitively; .srw, .sr and
            // .SRM all return false.
            if (ext.Length == 4 && ext.StartsWith(".sr"))
            {
                char type = ext[3];
                if (type == 'm')
                {
                    return true;
                }
                return false;
            }
            return false;
        }
    }
}
