/*
 * Nested Begin and End pairs for pbt, pbl and group, with changed lines written inside a group.
 * Implementations depend on this order, because BeginWritePbt opens the output.
 */
namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    interface ILogWriter
    {
        void BeginWritePbt(string pbtPath);
        void EndWritePbt();

        void BeginWritePbl(string pblPath);
        void EndWritePbl();

        void BeginWriteGroup(string groupPath);
        void EndWriteGroup();

        void WriteChangedLine(int line, string oldLine, string newLine);

        /// <summary>
        /// 用于Error写入提示
        /// </summary>
        /// <param name="line"></param>
        /// <param name="oldLine"></param>
        /// <param name="newLine"></param>
        /// <param name="mybeWrong"></param>
        void WriteChangedLine(int line, string oldLine, string newLine, bool mybeWrong);
    }
}
