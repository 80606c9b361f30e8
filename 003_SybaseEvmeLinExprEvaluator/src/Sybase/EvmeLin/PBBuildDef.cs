/*
 * Build identification values in one static holder: a suffix constant, an internal build id,
 * major, minor and fixes numbers, version name and assembly version strings, and two public key
 * tokens.
 */
using System;

namespace Sybase.EvmeLin
{
    class PBBuildDef
    {
        #region Version
        public const String PBDllSuffix = "";
        public static readonly String BuildInternalID = "2728";
        public static readonly Int32 MajorVersion = 19;
        public static readonly Int32 MinorRevision = 2;
        public static readonly Int32 FixesRevision = 0;
        public static readonly String VersionName = "19.0.0";
        public static readonly String AssemblyVersionString = "19.0.0.0";
        public static readonly String PBPublicKeyToken = "6e9b5029db92175f";
        public static readonly String PublicKeyToken = "6e9b5029db92175f";
        #endregion
    }
}
