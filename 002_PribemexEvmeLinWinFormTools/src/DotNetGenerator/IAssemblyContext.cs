namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    /// <summary>
    /// Loads a .NET assembly and gives back its model. LoadFrom returns 1 on success; any other
    /// value is an error whose text GetErrorMessage gives.
    /// </summary>
    public interface IAssemblyContext
    {
        int LoadFrom(string strAssemblyFile);

        bool GetAssemblyInfo(ref AssemblyModel assemblyInfo);

        string GetErrorMessage();
    }
}
