/*
 * Creates pbl loggers for a pbt and writes all their collected entries on Save.
 */
namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    interface IPbtLogger
    {
        IPblLogger Create(string pblPath);
        void Save();        
    }
}
