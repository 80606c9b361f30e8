/*
 * Root of the log tree for one pbt: it collects a PblLogger per pbl path. On Save it writes them
 * all through a SimpleTextLogWriter, which also produces the error log.
 */
using System.Collections.Generic;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    class PbtLogger:IPbtLogger
    {
        private string _pbtPath;

        private IList<PblLogger> _pblLoggers = new List<PblLogger>();

        public PbtLogger(string pbtPath)
        {
            _pbtPath = pbtPath;
        }

        #region IPbtLogger 成员

        public IPblLogger Create(string pblPath)
        {
            PblLogger logger = new PblLogger(pblPath);
            _pblLoggers.Add(logger);
            return logger;
        }

        public void Save()
        {
            // The true flag makes the writer create the .err companion beside the .log file.
            ILogWriter writer = new SimpleTextLogWriter(true);
            writer.BeginWritePbt(_pbtPath);
            foreach (PblLogger logger in _pblLoggers)
            {
                logger.Write(writer);
            }
            writer.EndWritePbt();
        }

        #endregion
    }
}
