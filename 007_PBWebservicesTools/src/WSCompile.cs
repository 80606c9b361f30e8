/*
 * Compiles the generated <AppName>.asmx.cs into a library next to the first loaded assembly, named
 * with an _ws.dll suffix, by running csc.exe. The compiler is found through the registry's .NET
 * Framework install root, trying v4.0, then v3.0, then v2 directories. References are the loaded
 * assemblies, four EvmeLin libraries under PBNET_HOME\bin, and System.Web.Services.dll. Compiler
 * output is logged, and -1 signals a failure.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Diagnostics;


namespace PBWebservicesTools{
	public class WSCompile {
		
		/// <summary>
		/// This returns false when the registry key or InstallRoot is missing or empty. When no
		/// versioned csc.exe is found, it falls back to the bare name csc.exe with release 1.1.
		/// </summary>
		private static bool GetCSCExePath(ref string cscExePath, ref double release) {
			Microsoft.Win32.RegistryKey rkeyThisMachine =
				Microsoft.Win32.Registry.LocalMachine;
			rkeyThisMachine = rkeyThisMachine.OpenSubKey("SOFTWARE\\Microsoft\\.NETFramework");
            if (rkeyThisMachine == null) {
                return false;
            }
            Object o = rkeyThisMachine.GetValue("InstallRoot");
            rkeyThisMachine.Close();

			if (o is string) {
				String dotnetInstallRoot = (String)o;
				if (!string.IsNullOrEmpty(dotnetInstallRoot)) {
					if (GetCSCOfVersion(dotnetInstallRoot, "v4.0.*", ref cscExePath)) {
						release = 4.0;
						return true;
					} else if (GetCSCOfVersion(dotnetInstallRoot, "v3.0.*", ref cscExePath)) {
						release = 3.0;
						return true;
					} else if (GetCSCOfVersion(dotnetInstallRoot, "v2.*", ref cscExePath)) {
						release = 2.0;
						return true;
					} else {//perhaps a release candidate
						release = 1.1;
						cscExePath = "csc.exe";
						return true;
					}
				}
			}
			return false;
		}

		private static bool GetCSCOfVersion(string installRoot, string version, ref string cscfile) {
			// Only the first matching directory is examined. If it lacks csc.exe, the caller moves
			// on to the next, older pattern.
			String[] cscsubdir = Directory.GetDirectories(installRoot, version);
			Boolean result = false;

			if (cscsubdir != null && cscsubdir.Length > 0) {
				String s = cscsubdir[0];
				String s1 = Path.Combine(s, "csc.exe");
				if (File.Exists(s1)) {
					cscfile = s1;
					result = true;
				} else {
					result = false;
                    cscfile = "";
				}
			}
			return result;
		}

		public static int Compile() {
			String assembly = TypeLoader.Current.AssemblyPaths[0];
			// Only the extension is replaced, so app.dll becomes app_ws.dll in the same folder.
			assembly = assembly.Substring(0, assembly.Length - Path.GetExtension(assembly).Length);
            assembly += "_ws.dll";

			String sourceFileName =
				string.Format("{0}.asmx.cs", TypeLoader.Current.AppName);

			// The source file name is relative, so it resolves against the compiler process's
			// working directory.
			String cscArgs = string.Format(
				@"/t:library /debug ""/r:{0}"" ""/out:{1}"" ""{2}""",
				GenerateRefList(), assembly, sourceFileName);

			String cscExePath = null;
			//When using release candidate, the 
			//".NET Framework 3.0\WCF\WCFWFReferenceAssemblies"
			//can't be found when building ws.dll.
			//In this case the release is set to 1.1 
            double release = 0;
			if (!WSCompile.GetCSCExePath(ref cscExePath, ref release)) {
				return -1;
			}
			
			using (Process myProcess = new Process()) {
			myProcess.StartInfo.FileName = cscExePath;
			myProcess.StartInfo.Arguments = cscArgs;
			myProcess.StartInfo.UseShellExecute = false;
			myProcess.StartInfo.RedirectStandardOutput = true;
			myProcess.StartInfo.RedirectStandardError = true;
			myProcess.Start();
			//read the output stream while the error stream is read, to avoid deadlock
			System.Threading.Tasks.Task<String> outputRead = myProcess.StandardOutput.ReadToEndAsync();
			String standardError = myProcess.StandardError.ReadToEnd(); //error
			String standardOutput = outputRead.Result; //error from later cscs
			CommonUtil.Logger.WriteLine(standardError);

			myProcess.WaitForExit();
			// Stderr is always logged. Stdout is logged only when the compile failed with nothing
			// on stderr, so failures that are reported only on stdout still reach the log.
			if (myProcess.ExitCode != 0) {
				if (standardError == "") {
					CommonUtil.Logger.WriteLine(standardOutput);
				}	
				return -1;
			}
			}

			return 0;
		}

		private static String GenerateRefList() {

            //start to support ref files (*.dll) specified in .resp
            // the ref files are defined in TypeLoader.m_AssemblyPaths
			String[] asmpaths = TypeLoader.Current.AssemblyPaths;
			StringBuilder reflist = new StringBuilder(200);
			// If PBNET_HOME is unset, the EvmeLin paths become relative bin paths.
			String PBNET_HOME = Environment.GetEnvironmentVariable("PBNET_HOME") ?? "";
            // Entries are separated by semicolons, and the list ends with one. The whole list goes
            // into a single quoted /r: argument.
            for (int i = 0; i < asmpaths.Length; i++) {
                reflist.Append(asmpaths[i]);
                reflist.Append(";");
            }
            reflist.Append(Path.Combine(PBNET_HOME, "bin", "Sybase.EvmeLin.Core.dll"));
            reflist.Append(";");
            reflist.Append(Path.Combine(PBNET_HOME, "bin", "Sybase.EvmeLin.Common.dll"));
            reflist.Append(";");
            reflist.Append(Path.Combine(PBNET_HOME, "bin", "Sybase.EvmeLin.Web.WebService.dll"));
            reflist.Append(";");
            reflist.Append(Path.Combine(PBNET_HOME, "bin", "Sybase.EvmeLin.WinWebDataWindowCommon.dll"));
            reflist.Append(";");
            // the generated code's own framework reference (csc.exe takes it from csc.rsp, other compilers do not)
            reflist.Append("System.Web.Services.dll;");
			return reflist.ToString();
		}
	}
}
