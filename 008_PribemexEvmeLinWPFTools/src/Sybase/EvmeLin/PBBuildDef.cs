/*
 * Holds fixed build identifiers as static values: a DLL suffix taken from PBX, an internal build
 * ID, version numbers and strings, and public key tokens.
 */
using System;
using I18n;

namespace Sybase.EvmeLin
{
	internal class PBBuildDef
	{
        /// <summary>
        /// Being const, PBX.PBD60DllSuffix must be a compile-time constant too.
        /// </summary>
        public const String PBDllSuffix = PBX.PBD60DllSuffix;

        public PBBuildDef()
        {
        }

        public static readonly String BuildInternalID = "2728";

        public static readonly int MajorVersion = 19;
        public static readonly int MinorRevision = 2;
        public static readonly int FixesRevision = 0;

        public static readonly String VersionName = "19.0.0";
        public static readonly String AssemblyVersionString = "19.0.0.0";
        public static readonly String PBPublicKeyToken = "6e9b5029db92175f";

        public static readonly String PublicKeyToken = "6e9b5029db92175f";
    }
}
