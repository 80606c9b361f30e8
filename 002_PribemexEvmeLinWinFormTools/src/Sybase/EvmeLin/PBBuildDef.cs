using System;


namespace Sybase.EvmeLin
{
    /// <summary>
    /// Build version identification
    /// </summary>
    class PBBuildDef
    {
        public PBBuildDef() { }

        public const string PBDllSuffix = "";


        // BUILD ID strings.  
        //
        //  IMPORTANT - this value must be unique among EvmeLin builds & tests built on the same build agent.

        public static readonly string BuildInternalID = "2728";

        // Version number components
        //
        // WARNING - DO NOT CHANGE THESE WITHOUT REVIEW AS THESE MUST NEVER BE TIED TO THE BUILD SYSTEM

        public readonly static int MajorVersion = 19;
        public readonly static int MinorRevision = 2;
        public readonly static int FixesRevision = 0;

        // Complete PB version string
        public readonly static string VersionName = "19.0.0";

        // .Net Assembly Version string
        public readonly static string AssemblyVersionString = "19.0.0.0";

        // PublicKeyToken *as used by EvmeLin*
        // .Net Assemblies in the EvmeLin private assembly cache must have a publicKeyToken in their Fusion Identity for
        // assemblies to be found by their build version.
        // So, all EvmeLin assemblies must have this publicKeyToken value in their Fusion Identity - even if they are not signed.
        public readonly static string PBPublicKeyToken = "6e9b5029db92175f";


        //  .Net Assemblies also normally have a signature-style "PublicKeyToken" in their Fusion Identity
        //  This is set by the strong-name sign tool at build time - so just make it the same as the PBPublicKeyToken
        public readonly static string PublicKeyToken = "6e9b5029db92175f";


    }
}
