/*
 * The .NET Framework way: each load runs in a fresh application domain through AppDomainContext,
 * keeps the model that AssemblyParse fills there, and unloads the domain again.
 */
using System;
using Pribemex.EvmeLin.WinFormTools.ContextAssemblies;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    internal class AssemblyContextFramework : IAssemblyContext
    {
        private AssemblyModel _assemblyModel;
        private string _errorMessage;

        public int LoadFrom(string strAssemblyFile)
        {
            _assemblyModel = null;
            _errorMessage = null;
            AppDomainContext domain = AppDomainContext.CreateDomain("DotNetGenerator");
            try
            {
                AssemblyLoader loader = domain.CreateInstanceAndUnwrap<AssemblyLoader>();
                _assemblyModel = loader.Load(strAssemblyFile);
                return 1;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.Message;
                return -1;
            }
            finally
            {
                domain.Unload();
            }
        }

        public bool GetAssemblyInfo(ref AssemblyModel assemblyInfo)
        {
            assemblyInfo = _assemblyModel;
            return _assemblyModel != null;
        }

        public string GetErrorMessage()
        {
            return _errorMessage;
        }
    }
}
