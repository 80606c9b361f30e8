// Stand-in for the IDE's library manager, namespaces Sybase.EvmeLin.LibraryManager(.SystemFunctionHelpers):
// the resources (image, icon, cursor files) that a target builds in, taken here from the target's folder.
using System.Collections.Generic;
using System.IO;

namespace Sybase.EvmeLin.LibraryManager
{
    public partial class PBTargetResource
    {
        public PBTargetResource(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }
    }
}

namespace Sybase.EvmeLin.LibraryManager.SystemFunctionHelpers
{
    public static partial class SystemFunctionHelpers
    {
        public static partial class SystemFunctionHelpersIDE
        {
            /// <summary>The files in the target's folder (and below it when recursive), as resources.</summary>
            public static List<PBTargetResource> GetBuildResourcesInTarget(string targetPath, bool recursive)
            {
                List<PBTargetResource> list = new List<PBTargetResource>();
                string dir = Path.GetDirectoryName(Path.GetFullPath(targetPath));
                if (Directory.Exists(dir))
                {
                    foreach (string file in Directory.GetFiles(dir, "*", recursive ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly))
                        list.Add(new PBTargetResource(file.Substring(dir.Length).TrimStart(Path.DirectorySeparatorChar)));
                }
                return list;
            }
        }
    }
}
