/*
 * Receives each changed line of a source file with its line number.
 */
namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    interface IGroupLogger
    {
        void Log(int line, string oldLine, string newLine);
    }
}
