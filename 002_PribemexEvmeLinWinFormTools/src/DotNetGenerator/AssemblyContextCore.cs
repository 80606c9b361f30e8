/*
 * Wraps a native generator API behind IAssemblyContext. The constructor registers two DLL names
 * with the native side. LoadFrom loads an assembly file and returns the native result, or -1 if a
 * managed exception occurs. GetAssemblyInfo fetches a Unicode XML string and deserializes it into
 * an AssemblyModel. Messages from managed exceptions are cached in a field, and GetErrorMessage
 * returns that cached text or, if nothing is cached, asks the native side for its own error text.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    internal class AssemblyContextCore : IAssemblyContext
    {
        /// <summary>
        /// Holds the last XML text returned by the native side; it is kept after deserialization.
        /// </summary>
        private string _strAssemblyModel;
        private string _errorMessage;

        public AssemblyContextCore()
        {
            AssemblyCoreApi.DotNetGenerator_InitPath("PBDotNet.dll", "PBDotNetCoreInvoker.dll");
        }
        public int LoadFrom(string strAssemblyFile)
        {
            // Clearing the cached message lets a later GetErrorMessage fall through to the native
            // error text when the native load fails without throwing.
            _errorMessage = null;
            _strAssemblyModel = null;
            try
            {
                return AssemblyCoreApi.DotNetGenerator_Load(strAssemblyFile);
            }
            catch (Exception ex)
            {
                _errorMessage = ex.Message;
                // -1 marks a managed exception raised by the interop call itself, as opposed to a
                // result reported by the native load.
                return -1;
            }
        }
        public bool GetAssemblyInfo(ref AssemblyModel assemblyInfo)
        {
            try
            {
                // Cleared first, so the caller's reference is null on every false return,
                // including the exception path.
                assemblyInfo = null;
                IntPtr ptrResult = AssemblyCoreApi.DotNetGenerator_GetAssemblyInfo();
                _strAssemblyModel = Marshal.PtrToStringUni(ptrResult);

                // An empty string means there is no info; the method returns false without
                // recording any error message.
                if (_strAssemblyModel.Length > 0)
                {
                    using (StringReader sr = new StringReader(_strAssemblyModel))
                    {
                        XmlSerializer sl = new XmlSerializer(typeof(AssemblyModel));
                        AssemblyModel assemblyModel = sl.Deserialize(sr) as AssemblyModel; ;
                        assemblyInfo = assemblyModel;
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                _errorMessage = ex.Message;
                return false;
            }
        }

        public string GetErrorMessage()
        {
            try {
                // Queries the native side only when no managed exception message has been cached
                // since LoadFrom last reset it.
                if (_errorMessage == null) {
                    IntPtr ptrResult = AssemblyCoreApi.DotNetGenerator_GetErrorText();
                    _errorMessage = Marshal.PtrToStringUni(ptrResult);
                }
            }
            catch (Exception ex) {
                _errorMessage = ex.Message;
            }
            return _errorMessage;
        }
    }
}
