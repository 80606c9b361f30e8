/*
 * The IDE's native bridge that loads an assembly with .NET Core and returns its model as XML
 * (UTF-16 strings). Only the calls AssemblyContextCore makes are declared.
 */
using System;
using System.Runtime.InteropServices;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    internal static class AssemblyCoreApi
    {
        private const string DllName = "PBDotNetGenerator.dll";

        [DllImport(DllName, CharSet = CharSet.Unicode)]
        public static extern void DotNetGenerator_InitPath(string strDotNetDll, string strCoreInvokerDll);

        [DllImport(DllName, CharSet = CharSet.Unicode)]
        public static extern int DotNetGenerator_Load(string strAssemblyFile);

        [DllImport(DllName)]
        public static extern IntPtr DotNetGenerator_GetAssemblyInfo();

        [DllImport(DllName)]
        public static extern IntPtr DotNetGenerator_GetErrorText();
    }
}
