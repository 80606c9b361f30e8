/*
 * Creates a separate AppDomain, builds objects in it and returns them as proxies, which the
 * MarshalByRefObject constraint allows. Unload drops the whole domain, and the proxies stop
 * working after that.
 */
using System;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    class AppDomainContext
    {
        public AppDomainContext(string strName)
        {
            // The setup is the creating domain's, as on .NET Framework; Mono would otherwise take the
            // default domain's, whose folder need not hold this assembly.
            _appDomain = AppDomain.CreateDomain(strName, null, AppDomain.CurrentDomain.SetupInformation);
        }

        public static AppDomainContext CreateDomain(string strName)
        {
            return new AppDomainContext(strName);
        }


        public void Unload()
        {
            AppDomain.Unload(_appDomain);
        }

        public T CreateInstanceAndUnwrap<T>() where T:MarshalByRefObject,new()
        {
            string strAssemblyName = typeof(T).Assembly.FullName;

            T @object = (T)_appDomain.CreateInstanceAndUnwrap(strAssemblyName,typeof(T).FullName);
            return @object;
        }

        private AppDomain _appDomain;
    }
}
