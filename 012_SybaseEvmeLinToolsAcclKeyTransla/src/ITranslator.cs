/*
 * Single entry point that each level of the pbt, pbl and source file tree implements.
 */
namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    interface ITranslator
    {       
        void Translate();
    }
}
