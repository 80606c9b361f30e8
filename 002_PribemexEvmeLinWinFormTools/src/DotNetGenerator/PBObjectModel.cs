namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    /// <summary>
    /// The wrapper object generated for one .NET class. Its name is the object prefix, the class
    /// name and the number that tells duplicates apart, in lower case; the preview shows it and
    /// the .sru file takes it.
    /// </summary>
    internal class PBObjectModel
    {
        /// <summary>
        /// .NET 类名
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// 重名时追加的序号
        /// </summary>
        public string Suffix { get; set; }

        /// <summary>
        /// .NET 类全名
        /// </summary>
        public string ClassFull { get; set; }

        public string GetDispaly(DotNetGeneratorViewModel viewModel)
        {
            return (viewModel.PrefixClass + Name + Suffix).ToLower();
        }
    }
}
