/*
 * Holds fixed build and version values: a DLL suffix, an internal build ID, version numbers,
 * version name strings and public key tokens, all as constants or read-only fields.
 */
using System;

namespace Sybase.EvmeLin
{
	internal class PBBuildDef
	{
		public const string PBDllSuffix = "";
		public static readonly string BuildInternalID = "2728";
		
		public static readonly Int32 MajorVersion      = 19;
		public static readonly Int32 MinorRevision     = 2;
		public static readonly Int32 FixesRevision     = 0;

		public static readonly string VersionName          = "19.0.0";
		public static readonly string AssemblyVersionString = "19.0.0.0";

		public static readonly string PBPublicKeyToken =  "6e9b5029db92175f";
		public static readonly string PublicKeyToken =  "6e9b5029db92175f";
    }
}
