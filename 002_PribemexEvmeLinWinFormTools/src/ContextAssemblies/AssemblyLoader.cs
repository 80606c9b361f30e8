/*
 * Runs inside the application domain that AssemblyContextFramework creates: loads the assembly
 * there and hands back the serializable model, so the assembly itself never enters the caller's
 * domain and is released when that domain is unloaded.
 */
using System;
using System.Reflection;
using Pribemex.EvmeLin.WinFormTools.DotNetGenerator;

namespace Pribemex.EvmeLin.WinFormTools.ContextAssemblies
{
    public class AssemblyLoader : MarshalByRefObject
    {
        public AssemblyModel Load(string strAssemblyFile)
        {
            Assembly assembly = Assembly.LoadFrom(strAssemblyFile);
            return AssemblyParse.Parse(assembly);
        }
    }
}
