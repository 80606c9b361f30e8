/*
 * The classes of one loaded assembly, as AssemblyParse reads them. It crosses application domains
 * by serialization and comes back from the .NET Core bridge as XML.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    /// <summary>
    /// 程序集模型
    /// </summary>
    [Serializable]
    public class AssemblyModel
    {
        /// <summary>
        /// 程序集全名
        /// </summary>
        public string FullName { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// 文件名（不含路径）
        /// </summary>
        public string FileName => Path.GetFileName(FilePath);

        /// <summary>
        /// 公开类列表
        /// </summary>
        public List<ClassModel> ClassModels { get; set; }
    }
}
