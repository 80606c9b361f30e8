/*
 * Holds static build identification values as read-only fields: an internal build id, major, minor
 * and fixes numbers, version and assembly version strings, two public key token strings, and a dll
 * suffix constant.
 */
namespace Sybase.EvmeLin
{
	#pragma warning disable 414
    using System;
    //=============================================================
    // 版本定义。
    // 这些值与Main 工程的同名常量保持一致。
    //=============================================================
    class PBBuildDef
    {
        public static readonly string BuildInternalID = "2728";
        public static readonly int MajorVersion = 19;
        public static readonly int MinorRevision = 2;
        public static readonly int FixesRevision = 0;
        public static readonly String VersionName = "19.0.0";
        public static readonly String AssemblyVersionString = "19.0.0.0";

        public static readonly String PBPublicKeyToken= "6e9b5029db92175f";
        
        public static readonly String PublicKeyToken = "6e9b5029db92175f";

        //不带符号化的Dll的后缀名
        public const String PBDllSuffix = "";
    }
}
