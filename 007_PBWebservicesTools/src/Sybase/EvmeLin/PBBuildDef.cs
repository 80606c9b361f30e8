/*
 * Holds static build and assembly identity values for the PB runtime library. PublicKeyToken is
 * initialized from PBPublicKeyToken, so exported objects carry the same token as the core
 * assemblies.
 */
namespace Sybase.EvmeLin
{
    // PB runtime library version (for internal use)
    internal class PBBuildDef
    {
        public static readonly string BuildInternalID         = "2728";

        public static readonly int    MajorVersion            = 19;
        public static readonly int    MinorRevision           = 2;
        public static readonly int    FixesRevision           = 0;

        public static readonly string VersionName             = "19.0.0";

        public static readonly string AssemblyVersionString   = "19.0.0.0";

        // For PB core assemblies
        public static readonly string PBPublicKeyToken        = "6e9b5029db92175f";
        // For exported NvOs
        public static readonly string PublicKeyToken          = PBPublicKeyToken;
        /// <summary>
        /// Being a const, its value is compiled into any code that reads it.
        /// </summary>
        public const string PBDllSuffix                       = "";
    }
}
