/*
 * Registers one GroupLogger per changed source file of a pbl and replays them in creation order
 * between BeginWritePbl and EndWritePbl.
 */
using System.Collections.Generic;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    class PblLogger:IPblLogger
    {
        private string _pblPath;

        private IList<GroupLogger> _groupLoggers = new List<GroupLogger>();
        public PblLogger(string pblPath)
        {
            _pblPath = pblPath;
        }

        #region IPblLogger 成员

        /// <summary>
        /// Called once per GroupTranslator, on its first changed line, so only changed files are
        /// registered.
        /// </summary>
        public IGroupLogger Create(string groupPath)
        {
            GroupLogger logger = new GroupLogger(groupPath);
            _groupLoggers.Add(logger);
            return logger;
        }

        #endregion

        public void Write(ILogWriter writer)
        {
            writer.BeginWritePbl(_pblPath);
            foreach (GroupLogger logger in _groupLoggers)
            {
                logger.Write(writer);
            }
            writer.EndWritePbl();
        }
    }
}
