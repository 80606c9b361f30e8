// Stand-in for the IDE's utility library, namespace Sybase.EvmeLin.Utility: the IDE's registry root.
namespace Sybase.EvmeLin.Utility
{
    public static partial class Globals
    {
        /// <summary>Root key under HKEY_CURRENT_USER where the IDE keeps its settings.</summary>
        public static string RegistryRootCurrentUser = "Software\\EvmeLin\\IDE";
    }
}
