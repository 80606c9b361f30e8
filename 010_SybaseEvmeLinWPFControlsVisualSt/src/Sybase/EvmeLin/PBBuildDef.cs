/*
 * Holds static version strings, numbers and the public key token for the assemblies, as constant
 * and read-only fields.
 */
using Microsoft.Windows.Design.Metadata;

namespace Sybase.EvmeLin
{
	class PBBuildDef
	{
		#region PB Assembly versions defines
        public static readonly string BuildInternalID = "2728";
        public static readonly int MajorVersion = 19;
        public static readonly int MinorRevision = 2;
        public static readonly int FixesRevision = 0;
        public static readonly string VersionName = "19.0.0";
        public const string PBDllSuffix = "";
	    public static readonly string AssemblyVersionString = "19.0.0.0";
		public static readonly string PBPublicKeyToken = "6e9b5029db92175f";
		/// <summary>
		/// Static field initializers run in declaration order, so this already sees the value
		/// assigned above.
		/// </summary>
		public static readonly string PublicKeyToken = PBPublicKeyToken;
		#endregion
	}
}
