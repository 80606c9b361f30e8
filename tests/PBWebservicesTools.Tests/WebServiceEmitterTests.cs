/*
 * Tests the web-service generation tool, run as a separate Mono process. MachineSetup is shared by
 * the class through IClassFixture and builds a temporary machine. It holds a framework folder
 * whose v4.0.30319 csc.exe is a copy of mcs, recorded as InstallRoot in a file-backed Mono
 * registry. It also holds a PBNET_HOME bin folder with four runtime assemblies. Each test gets its
 * own folder with the sample assembly in bin/Debug, runs the tool from bin/ws with the registry
 * path and PBNET_HOME in its environment, and checks the exit code and generated files.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Xunit;

namespace PBWebservicesTools.Tests
{
    // Sets this machine up as the tool expects it: the registry value InstallRoot (in Mono's registry, kept in a
    // temporary folder) names a folder whose v4.0.x\csc.exe is Mono's C# compiler, and %PBNET_HOME%\bin holds
    // the runtime stand-ins. The tool runs as its own process, with these settings in its environment.
    public class MachineSetup : IDisposable
    {
        public static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        public readonly string Root = Path.Combine(Path.GetTempPath(), "pbws-tests-" + Guid.NewGuid().ToString("N"));

        public string RegistryPath { get { return Path.Combine(Root, "registry"); } }
        public string PBNetHome { get { return Path.Combine(Root, "pbnet"); } }

        public MachineSetup()
        {
            string netfx = Path.Combine(Root, "netfx");
            Directory.CreateDirectory(Path.Combine(netfx, "v4.0.30319"));
            // The tool looks for csc.exe under InstallRoot, so Mono's own C# compiler is copied in
            // under that name.
            File.Copy(Path.Combine(RuntimeEnvironment.GetRuntimeDirectory(), "mcs.exe"), Path.Combine(netfx, "v4.0.30319", "csc.exe"));
            // Set before this process first opens the registry, so the key below is written into
            // the temporary store.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", RegistryPath);
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\.NETFramework"))
            {
                key.SetValue("InstallRoot", netfx);
                key.Flush();    // Mono writes its registry file later unless flushed
            }

            string pbnetBin = Path.Combine(PBNetHome, "bin");
            Directory.CreateDirectory(pbnetBin);
            // Four runtime assemblies are copied into PBNET_HOME's bin folder.
            foreach (string n in new[] { "Core", "Common", "Web.WebService", "WinWebDataWindowCommon" })
                File.Copy(Path.Combine(Bin, "Sybase.EvmeLin." + n + ".dll"), Path.Combine(pbnetBin, "Sybase.EvmeLin." + n + ".dll"));
        }

        public void Dispose()
        {
            // Removes the per-test folders too, since they live under Root.
            Directory.Delete(Root, true);
        }
    }

    public class WebServiceEmitterTests : IClassFixture<MachineSetup>
    {
        /// <summary>
        /// Relative to the tool's working folder bin/ws, this names the sample in bin/Debug.
        /// </summary>
        private const string SampleRef = "/ref:../Debug/WebServiceSample.dll";
        private readonly MachineSetup _setup;
        private readonly string _dir;

        // A folder per test: the sample application in bin/Debug, the tool run in bin/ws (as in the README and the response file)
        public WebServiceEmitterTests(MachineSetup setup)
        {
            _setup = setup;
            // A fresh GUID folder per test keeps generated files from leaking between tests.
            _dir = Path.Combine(setup.Root, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(_dir, "bin", "Debug"));
            Directory.CreateDirectory(Path.Combine(_dir, "bin", "ws"));
            File.Copy(Path.Combine(MachineSetup.Bin, "WebServiceSample.dll"), Path.Combine(_dir, "bin", "Debug", "WebServiceSample.dll"));
        }

        private int Run(params string[] args)
        {
            // Arguments are joined with spaces and not quoted, so no argument may contain a space.
            var start = new ProcessStartInfo("mono",
                "\"" + Path.Combine(MachineSetup.Bin, "PBWebservicesTools.exe") + "\" " + string.Join(" ", args));
            start.WorkingDirectory = Path.Combine(_dir, "bin", "ws");
            start.UseShellExecute = false;
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = _setup.RegistryPath;
            start.EnvironmentVariables["PBNET_HOME"] = _setup.PBNetHome;
            using (Process p = Process.Start(start))
            {
                p.WaitForExit();
                return p.ExitCode;
            }
        }

        private string Out(string file)
        {
            return Path.Combine(_dir, "bin", "ws", file);
        }

        [Fact]
        public void CommandLineGeneratesAndCompilesTheWebServices()
        {
            // Exit code 0 means the listed objects were generated and compiled. of_reset must not
            // appear in the generated code.
            Assert.Equal(0, Run("/app:wssample", SampleRef, "/nvo:n_service,n_calc", "/ns:WsSample", "/tns:http://tempuri.org/wssample"));

            string code = File.ReadAllText(Out("wssample.asmx.cs"));
            Assert.Contains("public string[] of_split(string as_text)", code);
            Assert.Contains("public s_person of_makeperson(string as_name,int al_age)", code);
            Assert.Contains("public Alignment of_mirror(Alignment ae_align)", code);
            Assert.Contains("public double of_square(double adb_x)", code);
            Assert.DoesNotContain("of_reset", code);
            // The generated class name is the object's name with the PBWS__ prefix inside the
            // given namespace.
            Assert.Contains("Class=\"WsSample.PBWS__n_service\"", File.ReadAllText(Out("n_service.asmx")));
            Assert.Contains("n_calc.asmx?wsdl", File.ReadAllText(Out("wssample.disco")));

            // The compiled service loads and runs the sample's code through the runtime stand-in
            Assembly ws = Assembly.LoadFrom(Path.Combine(_dir, "bin", "Debug", "WebServiceSample_ws.dll"));
            Type service = ws.GetType("WsSample.PBWS__n_service");
            object instance = Activator.CreateInstance(service);
            Assert.Equal("Hello, Ann!", service.GetMethod("of_greet").Invoke(instance, new object[] { "Ann" }));
            Assert.Equal(new[] { "a", "b" }, service.GetMethod("of_split").Invoke(instance, new object[] { "a b" }));
        }

        [Fact]
        public void ResponseFileExportsOnlyTheListedMethods()
        {
            Assert.Equal(0, Run("/resp:" + Path.Combine(MachineSetup.Bin, "wssample.resp.xml")));

            string code = File.ReadAllText(Out("wssample.asmx.cs"));
            // Only methods named in the response file are exported, each under its own service
            // file, with Greet as a message name.
            Assert.Contains("[WebMethod(MessageName=\"Greet\")]", code);
            Assert.Contains("public int of_add(int al_a,int al_b)", code);
            Assert.Contains("public string[] of_names()", code);
            Assert.DoesNotContain("of_split", code);
            Assert.DoesNotContain("of_describe", code);
            Assert.True(File.Exists(Out("GreetingService.asmx")));
            Assert.True(File.Exists(Out("NameService.asmx")));
            Assert.True(File.Exists(Path.Combine(_dir, "bin", "Debug", "WebServiceSample_ws.dll")));
        }

        [Fact]
        public void ResponseFileWithABadOptionIsRefused()
        {
            // A second /resp option is refused with exit code 1 before anything is written.
            Assert.Equal(1, Run("/resp:" + Path.Combine(MachineSetup.Bin, "wssample.resp.xml"), "/resp:again.xml"));
            Assert.False(File.Exists(Out("wssample.asmx.cs")));
        }

        [Fact]
        public void IgnoredUnsupportedTypesLeaveAnUnboundAnyReturnOut()
        {
            // Exit code 100 reports that methods were skipped: the method returning any is left
            // out and logged.
            Assert.Equal(100, Run("/app:wssample", SampleRef, "/nvo:n_service,n_legacy", "/ns:WsSample", "/tns:urn:x", "/ignoreunsupportedtypes"));

            string code = File.ReadAllText(Out("wssample.asmx.cs"));
            Assert.DoesNotContain("of_names", code);
            Assert.DoesNotContain("any", code);
            Assert.Contains("Unsupported PB datatype any as return value", File.ReadAllText(Out("PBWSEmit.log")));
        }

        [Theory]
        [InlineData(1, "/app:wssample /unknown:x")]
        [InlineData(1, "/app:wssample " + SampleRef)]
        [InlineData(2, "/app:wssample /ref:../Debug/Missing.dll /nvo:n_service /ns:WsSample /tns:urn:x")]
        [InlineData(3, "/app:wssample " + SampleRef + " /nvo:n_missing /ns:WsSample /tns:urn:x")]
        [InlineData(4, "/app:wssample " + SampleRef + " /nvo:n_legacy /ns:WsSample /tns:urn:x")]
        public void ErrorsStopBeforeAnythingIsGenerated(int exitCode, string args)
        {
            Assert.Equal(exitCode, Run(args));
            Assert.False(File.Exists(Out("wssample.asmx.cs")));
        }
    }
}
