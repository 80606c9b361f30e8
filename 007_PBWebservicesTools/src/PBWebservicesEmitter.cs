/*
 * Command-line driver that produces a C# web service from NVOs. It parses options, then loads
 * assemblies and selects NVOs either from a response file or from the individual options. It then
 * builds the type list, resolves names and checks for unsupported content. Only if no error was
 * recorded does it emit the C# and asmx code, compile, and write the disco file. The exit code
 * names the stage that stopped the run: 1 command line, 5 response file, 2 assemblies, 3 no NVOs,
 * 4 unsupported content, 6 compile. Otherwise it is 100 for warnings or 0.
 */
using System;
using System.IO;
using System.Diagnostics;
using PBWebservicesTools.ResponseFile;

namespace PBWebservicesTools
{
    // Driver code to emit c# class from a given set of nvos and
    // command line arguments
    public class PBWebservicesEmitter
    {
        public static int Main(string[] args)
        {
            // The log is set up first because every later stage writes through CommonUtil.Logger,
            // including command-line errors.
            CommonUtil.SetLogger("PBWSEmit.log");
            return Run(args);
        }
        
        private static int Run(string[] args)
        {
            string respFile = null;
            string appName = null;
            string refs = null;
            bool includeAncestor = false;
            bool ignoreUnsupportedTypes = false;
            string ns = null;
            string tns = null;
            string NVOs = null;
            int active;
       
            // -----------------------
            // Process command line
            // -----------------------
            active = ParseCommandLine(args, out respFile,
                out appName, out refs, out includeAncestor,
                out ignoreUnsupportedTypes, out ns, out tns, out NVOs);
            // ParseCommandLine returns the number of options seen. Without /resp at least five are
            // needed, and which five is not checked. For example, /app /ref /nvo /ns /tns passes,
            // but /app /ref /nvo alone fails.
            if ((active < 0) || ((active < 5) && (null == respFile)))
            {
                CommonUtil.Logger.WriteLine("Error(s) in command line");
                return 1;
            }
            
            // When a response file is given, the individual options parsed above are not used;
            // every setting comes from the parsed WSConfigs.
            if (null != respFile)
            {
                WSConfigs aConfig = WSConfigs.ParseResponseFile(respFile);
                if (null == aConfig)
                {
                    return 5;
                }
                // SetAssemblies returns a count. Zero means nothing was loaded and is logged here;
                // a negative value also exits with 2 but logs nothing here.
                active = TypeLoader.SetAssemblies(aConfig);
                if (0 == active)
                {
                    CommonUtil.Logger.WriteLine("No assembly(s) loaded");
                    return 2;
                }
                if (0 > active)
                {
                    return 2;
                }
                active = ExportedNVO.SetNVOs(aConfig);
                if (0 >= active)
                {
                    CommonUtil.Logger.WriteLine(
                        "No NVO is needed to be exposed as Webservices");
                    return 3;
                }
                // The IIS server address can only be overridden from a response file.
                if (aConfig.IISServerAddress != null)
                    TypeLoader.Current.IISServerAddress = aConfig.IISServerAddress;
            }
            else
            {
                active = TypeLoader.SetAssemblies(refs, appName);
                if (0 == active)
                {
                    CommonUtil.Logger.WriteLine("No assembly(s) loaded");
                    return 2;
                }
                if (0 > active)
                {
                    return 2;
                }
                active = ExportedNVO.SetNVOs(NVOs, includeAncestor,
                    ignoreUnsupportedTypes, ns, tns);
                if (0 >= active)
                {
                    CommonUtil.Logger.WriteLine(
                        "No NVO is needed to be exposed as Webservices");
                    return 3;
                }
            }
            // Generate the exported Type List
            active = ExportedNVO.GenerateTypeList();
            // Resolve name conflicts
            active = ExportedNVO.ResolveNames();
            active = 0;
            // Both flags are reset before EmitWarnings, since the warning visitors only ever set
            // them. Example: an unsupported method with IgnoreUnsupportedTypes leaves only
            // HasWarning set, giving 100.
            CommonUtil.HasError = false;
            CommonUtil.HasWarning = false;
            ExportedNVO.EmitWarnings();
            if(CommonUtil.HasError)
                active = 4;
            else if(CommonUtil.HasWarning)
                active = 100;
            else
                active = 0;
            
            if (!CommonUtil.HasError)
            {
                // warnCode keeps 0 or 100, so a run that succeeds still reports its warnings. The
                // results of EmitCSCode and EmitAsmxCode are overwritten by Compile's, so only
                // compile and disco decide what follows.
                int warnCode = active;
                active = ExportedNVO.EmitCSCode();
                active = ExportedNVO.EmitAsmxCode();
                active = ExportedNVO.Compile();
                // The disco file is written only after a successful compile. A non-zero disco
                // result becomes the exit code instead of warnCode.
                if (0 == active)
                {
                    active = EmitDiscoCode();
                    if (0 == active)
                        active = warnCode;
                }
                else
                    active = 6;
            }
            return active;
        }

        // This function parses the command line options into the out parameters.
        // Returns the number of options found, or -1 on an error
        private static int ParseCommandLine(string[] args, out string respFile,
            out string appname, out string refs, out bool includeAncestor,
            out bool ignoreTypes, out string ns, out string tns, out string NVOs)
        {
            // The language requires every out parameter to be set before any return, including the
            // early -1 returns.
            respFile = null;
            appname = null;
            refs = null;
            includeAncestor = false;
            ignoreTypes = false;
            ns = null;
            tns = null;
            NVOs = null;
            int active = 0;

            foreach (string str in args)
            {
                string arg = str.Trim();
                // Each argument is trimmed and must start with '/', so an empty or blank argument
                // is rejected.
                if ((arg == "") || (arg[0] != '/'))
                {
                    CommonUtil.Logger.WriteLine("Invalid command line format");
                    return -1;
                }

                // The option name is the text before the first colon, lower-cased, so /NVO:x and
                // /nvo:x match while the setting keeps its case. A flag written as
                // /includeancestor:yes is accepted, and its setting is ignored.
                string option = arg.Split(':')[0];
                option = option.ToLower();
                switch (option)
                {
                    case "/resp":
                        // Each option may appear only once; a repeat is logged and fails the whole
                        // parse.
                        if (respFile != null)
                        {
                            MultipleOption(option);
                            return -1;
                        }
                        respFile = GetOptionSetting(arg);
                        if (respFile == null)
                        {
                            InvalidOptionSetting(option);
                            return -1;
                        }
                        active++;
                        break;
                    case "/app":
                        if (appname != null)
                        {
                            MultipleOption(option);
                            return -1;
                        }
                        appname = GetOptionSetting(arg);
                        if (appname == null)
                        {
                            InvalidOptionSetting(option);
                            return -1;
                        }
                        active++;
                        break;
                    case "/ref":
                        if (refs != null)
                        {
                            MultipleOption(option);
                            return -1;
                        }
                        refs = GetOptionSetting(arg);
                        if (refs == null)
                        {
                            InvalidOptionSetting(option);
                            return -1;
                        }
                        active++;
                        break;
                    case "/includeancestor":
                        if (includeAncestor)
                        {
                            MultipleOption(option);
                            return -1;
                        }
                        includeAncestor = true;
                        active++;
                        break;
                    case "/ignoreunsupportedtypes":
                        if (ignoreTypes)
                        {
                            MultipleOption(option);
                            return -1;
                        }
                        ignoreTypes = true;
                        active++;
                        break;
                    case "/ns":
                        if (ns != null)
                        {
                            MultipleOption(option);
                            return -1;
                        }
                        ns = GetOptionSetting(arg);
                        if (ns == null)
                        {
                            InvalidOptionSetting(option);
                            return -1;
                        }
                        active++;
                        break;
                    case "/tns":
                        if (tns != null)
                        {
                            MultipleOption(option);
                            return -1;
                        }
                        tns = GetOptionSetting(arg);
                        if (tns == null)
                        {
                            InvalidOptionSetting(option);
                            return -1;
                        }
                        active++;
                        break;
                    case "/nvo":
                        if (NVOs != null)
                        {
                            MultipleOption(option);
                            return -1;
                        }
                        NVOs = GetOptionSetting(arg);
                        if (NVOs == null)
                        {
                            InvalidOptionSetting(option);
                            return -1;
                        }
                        active++;
                        break;
                    default:
                        CommonUtil.Logger.WriteLine("Invalid command line option: {0}", option);
                        return -1;
                }
            }
            // Example: /app:a /ref:b /nvo:c returns 3.
            return active;
        }

        // Function prints an error message when an option is specified more than once
        private static void MultipleOption(string opt)
        {
            CommonUtil.Logger.WriteLine("Multiple command line option: {0}", opt);
        }

        // Function prints an error message when an option usage is inappropriate
        private static void InvalidOptionSetting(string opt)
        {
            CommonUtil.Logger.WriteLine("Invalid option setting: {0}", opt);
        }

        // Function to extract the option setting from the command line string.
        // Returns null if option setting is invalid
        private static string GetOptionSetting(string opt)
        {
            // The setting starts after the first colon, so any later colons stay in it: /ref:x:y
            // gives "x:y".
            int index = opt.IndexOf(':');

            // No colon in the string. Invalid option
            if (index == -1)
                return null;

            string retVal = (opt.Substring(index + 1)).Trim();
            // A colon followed only by whitespace counts as no setting.
            if ((retVal == "") || (retVal == null))
                return null;

            return retVal;
        }

        // This function emits the disco file describing the webservice.   
        public static int EmitDiscoCode()
        {
            // The emitter is pointed at <AppName>.disco in the working directory. The fixed XML
            // header and the discovery root wrap the entries written by ExportedNVO.EmitDiscoCode,
            // and EmitEnd finishes the file.
            CommonUtil.ResetEmitter(System.IO.Path.Combine(ExportedNVO.WorkingDirectory, TypeLoader.Current.AppName + ".disco"));
            CommonUtil.Emitter.EmitLine("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
            CommonUtil.Emitter.EmitLine("<discovery xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" xmlns=\"http://schemas.xmlsoap.org/disco/\">");
            int retCode = ExportedNVO.EmitDiscoCode();
            CommonUtil.Emitter.EmitLine("</discovery>");
            CommonUtil.Emitter.EmitEnd();
            return retCode;
        }

        // This function runs disco.exe on the disco file to create the wsdl file.
        public static int EmitWSDLCode()
        {
            string output;
            // The directory comes from the first loaded assembly: the parent of its folder.
            // Example: an assembly at X\bin\a.dll gives X, so the input is X\App.disco and
            // disco.exe writes its output to X.
            string path = TypeLoader.Current.AssemblyPaths[0];
            path = Path.GetDirectoryName(path);
            path = Directory.GetParent(path).FullName;
            output = path;
            string disco = output;
            disco += "\\" + TypeLoader.Current.AppName + ".disco";
            // Both paths are quoted so that spaces survive. The trailing backslash is trimmed so
            // it cannot escape the closing quote.
            string arguments = string.Format("\"{0}\" /out:\"{1}\" ", disco,
                path.TrimEnd('\\'));
            Process discoProc = new Process();
            discoProc.StartInfo.FileName = "disco.exe";
            discoProc.StartInfo.Arguments = arguments;
            discoProc.StartInfo.UseShellExecute = false;
            discoProc.StartInfo.RedirectStandardOutput = true;
            discoProc.StartInfo.RedirectStandardError = true;
            try
            {
                discoProc.Start();
                // read the output stream while the error stream is read, to avoid deadlock
                System.Threading.Tasks.Task<string> stdRead = discoProc.StandardOutput.ReadToEndAsync();
                string err = discoProc.StandardError.ReadToEnd();
                CommonUtil.Logger.WriteLine(err);
                discoProc.WaitForExit();
                string std = stdRead.Result;
                // Standard error has already been logged, so standard output is logged only when
                // standard error was empty. A failed run therefore still leaves some message.
                if (0 != discoProc.ExitCode)
                {
                    if (err == "")
                        CommonUtil.Logger.WriteLine(std);
                    return -1;
                }
                return 0;
            }
            catch (Exception)
            {
                // Any exception, including Start failing to locate disco.exe, is reported with
                // this message and returns -1.
                CommonUtil.Logger.WriteLine("Can not find disco.exe file," +
                    "creating .wsdl file failed");
                return -1;
            }
            finally
            {
                // Dispose runs on every path: success, failure or exception.
                discoProc.Dispose();
            }
        }
 
    }
}
