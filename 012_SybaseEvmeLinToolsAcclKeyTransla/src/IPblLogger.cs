/*
 * Creates and registers a group logger for one source file path.
 */
namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    interface IPblLogger
    {
        IGroupLogger Create(string groupPath);
    }
}
