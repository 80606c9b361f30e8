/*
 * Stand-in for the IDE's .NET Core invoker ("PBDotNetCoreInvoker.dll"), which the bridge stand-in
 * runs under mono: loads the assembly named by the argument with the part's own AssemblyLoader
 * and writes the assembly model as XML to standard output in UTF-16, or else the load error's
 * text, and exits with 1.
 */
using System;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Pribemex.EvmeLin.WinFormTools.ContextAssemblies;
using Pribemex.EvmeLin.WinFormTools.DotNetGenerator;

internal static class CoreInvoker
{
    private static int Main(string[] args)
    {
        using (var output = new StreamWriter(Console.OpenStandardOutput(), new UnicodeEncoding(false, false)))
        {
            try
            {
                new XmlSerializer(typeof(AssemblyModel)).Serialize(output, new AssemblyLoader().Load(args[0]));
                return 0;
            }
            catch (Exception ex)
            {
                output.Write(ex.Message);
                return 1;
            }
        }
    }
}
