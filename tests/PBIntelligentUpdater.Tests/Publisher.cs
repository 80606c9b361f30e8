using System;
using System.Diagnostics;
using System.IO;

namespace PBIntelligentUpdater.Tests
{
    /// <summary>
    /// Runs pbiu.exe as the IDE does, in a temporary folder: the Windows SDK tools registered (Mono's registry
    /// under the folder) at the stand-ins beside the tests, an application built in app/, an error file.
    /// </summary>
    public sealed class Publisher : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "pbiutest" + Guid.NewGuid().ToString("N")) + "/";
        public string App => Folder + "app/";
        public string ErrorFile => Folder + "error.txt";
        static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "/";

        public Publisher()
        {
            // Mono's registry, as files (its registry API keeps the store that it first found in this process)
            foreach (string key in new[] { "v7.1/winsdkwin32tools", "v7.1/winsdk-netfx40tools" })
            {
                string folder = Folder + "registry/LocalMachine/software/microsoft/microsoft sdks/windows/" + key;
                Directory.CreateDirectory(folder);
                File.WriteAllText(folder + "/values.xml", "<values><value name=\"InstallationFolder\" type=\"string\">" + Bin + "</value></values>");
            }
            Directory.CreateDirectory(App + "data");
            File.Copy(Bin + "pbiu.exe", App + "sampleapp.exe");
            File.WriteAllText(App + "sampleapp.exe.config", "<configuration><appSettings>" +
                "<add key=\"UpdateNotifierApplicationName\" value=\"\" /><add key=\"PBAppIcon\" value=\"\" /></appSettings></configuration>");
            File.WriteAllText(App + "data/readme.txt", "data");
            File.WriteAllText(ErrorFile, "");
        }

        /// <summary>
        /// Settings publishing app/ (version 1.0.0.1, local intranet trust with one custom permission) to a location.
        /// </summary>
        public string Settings(string location, string extra = "") =>
            "<PublishProperty><General><PBTargetFolder>" + App + "</PBTargetFolder><PBTargetName>sampleapp</PBTargetName>" +
            "<ExeFileName>sampleapp.exe</ExeFileName><ProductName>Sample App</ProductName><OutputPath>" + App + "</OutputPath></General>" +
            "<Publish>" + extra + "<PublishVersion><Revision>1</Revision></PublishVersion><ValidPublishLocation>" + location +
            "</ValidPublishLocation><InstallLink>" + location + "</InstallLink><OpenPublishPage>false</OpenPublishPage></Publish>" +
            "<Update><UpdateMode>2</UpdateMode><ValidUpdateLink>" + location + "</ValidUpdateLink><IsOnlineOnly>false</IsOnlineOnly></Update>" +
            "<ResourceFiles><PublishFileType><FileName>data\\readme.txt</FileName><Status>1</Status></PublishFileType></ResourceFiles>" +
            "<Security><SecurityTypeID>1</SecurityTypeID><CustomPermissions><Permission><PermissionName>FileIOPermission</PermissionName>" +
            "<PermissionDetail>&lt;IPermission class=\"System.Security.Permissions.FileIOPermission\" version=\"1\" Unrestricted=\"true\" /&gt;" +
            "</PermissionDetail></Permission></CustomPermissions></Security></PublishProperty>";

        /// <summary>
        /// Writes the settings to a file and runs pbiu with it and the error file; returns the exit code.
        /// </summary>
        public int Run(string settings, string settingsFileName = "settings.xml")
        {
            if (settings != null)
                File.WriteAllText(Folder + settingsFileName, settings);
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Bin + "pbiu.exe\" \"" + Folder + settingsFileName + "\" \"" + ErrorFile + "\"")
            {
                UseShellExecute = false,
                WorkingDirectory = Folder,
            };
            start.EnvironmentVariables["MONO_IOMAP"] = "all";
            start.EnvironmentVariables["MONO_REGISTRY_PATH"] = Folder + "registry";
            using (Process p = Process.Start(start))
            {
                if (!p.WaitForExit(120000))
                    p.Kill();
                return p.ExitCode;
            }
        }

        public string Error => File.ReadAllText(ErrorFile);

        public void Dispose()
        {
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
