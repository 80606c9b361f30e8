/*
 * Base of the three translator levels; it only stores the path each level works on: a pbt file, a
 * pbl folder or a source file.
 */
namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    /// <summary>
    /// pbt树型自上而下有4层，该抽象类主要用于抽象各层的动作。
    /// pbt-》pbl-》group(s)-》text
    /// pbt-》pbl-》不含group信息
    /// </summary>
    abstract class TranslatorBase:ITranslator
    {      
        string _path;

        public TranslatorBase(string path)
        {
            _path = path;
        }

        public string FilePath
        {
            get
            {
                return _path;
            }
        }

        public abstract void Translate();
    }
}
