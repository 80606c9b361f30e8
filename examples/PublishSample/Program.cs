// Example for pbiu (011_PBIntelligentUpdater): does the IDE's part before a publish.
//   PublishSample.exe <folder>   registers the Windows SDK tool stand-ins (stubs/WindowsSdkTools) in the registry
//                                (Mono's: MONO_REGISTRY_PATH), and makes <folder>/app, an application built for
//                                publishing (this program as sampleapp.exe, its .config, a data file), and
//                                <folder>/error.txt, the error file; sample.xml publishes it to <folder>/pub.
//   sampleapp.exe                the published application: it greets.
using System;
using System.IO;
using Microsoft.Win32;

static class PublishSample
{
    static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("Hello from the published sample.");
            return 0;
        }

        string tools = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/WindowsSdkTools/bin/Debug")) + "/";
        foreach (string key in new[] { @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v7.1\WinSDKWin32Tools",
                                       @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v7.1\WinSDK-NetFx40Tools" })
        {
            using (RegistryKey registryKey = Registry.LocalMachine.CreateSubKey(key))
            {
                registryKey.SetValue("InstallationFolder", tools);
                registryKey.Flush();
            }
        }

        string app = Path.Combine(args[0], "app");
        Directory.CreateDirectory(Path.Combine(app, "data"));
        File.Copy(typeof(PublishSample).Assembly.Location, Path.Combine(app, "sampleapp.exe"), true);
        File.WriteAllText(Path.Combine(app, "sampleapp.exe.config"),
            "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<configuration>\n  <appSettings>\n" +
            "    <add key=\"UpdateNotifierApplicationName\" value=\"\" />\n" +
            "    <add key=\"UpdateNotifierUpdateDescription\" value=\"\" />\n" +
            "    <add key=\"UpdateNotifierEnabled\" value=\"no\" />\n" +
            "    <add key=\"PBAppIcon\" value=\"\" />\n  </appSettings>\n</configuration>\n");
        File.WriteAllText(Path.Combine(app, "data", "readme.txt"), "Data file of the sample application.\n");
        File.WriteAllText(Path.Combine(args[0], "error.txt"), "");
        Console.WriteLine("SDK tools registered: " + tools + "\nApplication made in " + app);
        return 0;
    }
}
