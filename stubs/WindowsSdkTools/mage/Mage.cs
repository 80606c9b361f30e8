// Stand-in for the Windows SDK's manifest tool mage.exe. It does what the publisher asks of it:
//   -New Application -ToFile f -Name n -Version v -FromDirectory d -TrustLevel t -Processor p
//   -New Deployment -ToFile f -Name n -Version v -AppManifest m -Install b -ProviderUrl u -Processor p [-MinVersion v]
//   -Sign f (-CertFile c | -CertHash h): checks the file and leaves it unsigned (it says so).
// The manifests are plain application and deployment manifests: identity, entry point (the first .exe),
// trust (unrestricted for FullTrust, else an empty permission set for the caller to fill), and the files
// with their size and SHA-256 hash.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

static class Mage
{
    const string Namespaces = "xmlns:asmv1=\"urn:schemas-microsoft-com:asm.v1\" xmlns=\"urn:schemas-microsoft-com:asm.v2\" " +
        "xmlns:asmv2=\"urn:schemas-microsoft-com:asm.v2\" xmlns:asmv3=\"urn:schemas-microsoft-com:asm.v3\" " +
        "xmlns:dsig=\"http://www.w3.org/2000/09/xmldsig#\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\"";

    static int Main(string[] args)
    {
        Dictionary<string, string> options = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        // Options are read strictly as name-value pairs and matched by full name only, in any
        // case, with a leading - or / removed. The real mage.exe also accepts short forms of its
        // option names, which this stub does not recognise.
        for (int i = 0; i + 1 < args.Length; i += 2)
            options[args[i].TrimStart('-', '/')] = args[i + 1];
        try
        {
            string mode;
            if (options.TryGetValue("Sign", out mode))
            {
                if (!File.Exists(mode))
                    throw new FileNotFoundException("No such manifest", mode);
                Console.WriteLine("mage (stand-in): " + mode + " left unsigned; this stand-in does not sign.");
                return 0;
            }
            options.TryGetValue("New", out mode);
            string xml;
            if ("Application".Equals(mode, StringComparison.OrdinalIgnoreCase))
                xml = ApplicationManifest(options);
            else if ("Deployment".Equals(mode, StringComparison.OrdinalIgnoreCase))
                xml = DeploymentManifest(options);
            else
                throw new ArgumentException("usage: mage -New Application|Deployment ... | -Sign file ...");
            File.WriteAllText(options["ToFile"], xml, Encoding.UTF8);
            Console.WriteLine("mage (stand-in): " + options["ToFile"] + " written.");
            return 0;
        }
        catch (Exception e)
        {
            Console.Error.WriteLine("mage (stand-in): " + e.Message);
            return 1;
        }
    }

    static string ApplicationManifest(Dictionary<string, string> o)
    {
        string folder = Path.GetFullPath(o["FromDirectory"]);
        string toFile = Path.GetFullPath(o["ToFile"]);
        string processor = o["Processor"];
        List<string> files = new List<string>(Directory.GetFiles(folder, "*", SearchOption.AllDirectories));
        files.Remove(toFile);
        files.Sort(StringComparer.OrdinalIgnoreCase);
        string entry = files.Find(f => f.EndsWith(".exe", StringComparison.OrdinalIgnoreCase));

        StringBuilder sb = new StringBuilder();
        sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<asmv1:assembly manifestVersion=\"1.0\" ").Append(Namespaces).Append(">\n");
        sb.Append("  <asmv1:assemblyIdentity name=\"").Append(Escape(o["Name"])).Append(".exe\" version=\"").Append(Escape(o["Version"]))
          .Append("\" publicKeyToken=\"0000000000000000\" language=\"neutral\" processorArchitecture=\"").Append(Escape(processor)).Append("\" type=\"win32\" />\n");
        sb.Append("  <application />\n");
        if (entry != null)
        {
            AssemblyName name = AssemblyNameOf(entry);
            sb.Append("  <entryPoint>\n    ").Append(Identity(name, processor)).Append("\n    <commandLine file=\"")
              .Append(Escape(Relative(folder, entry))).Append("\" parameters=\"\" />\n  </entryPoint>\n");
        }
        bool fullTrust = "FullTrust".Equals(o["TrustLevel"], StringComparison.OrdinalIgnoreCase);
        sb.Append("  <trustInfo><security><applicationRequestMinimum><PermissionSet class=\"System.Security.PermissionSet\" version=\"1\" ID=\"Custom\" SameSite=\"site\"")
          .Append(fullTrust ? " Unrestricted=\"true\"" : "").Append(" /><defaultAssemblyRequest permissionSetReference=\"Custom\" />")
          .Append("</applicationRequestMinimum></security></trustInfo>\n");
        foreach (string file in files)
        {
            AssemblyName name = AssemblyNameOf(file);
            if (name != null)
                sb.Append("  <dependency>\n    <dependentAssembly dependencyType=\"install\" allowDelayedBinding=\"true\" codebase=\"")
                  .Append(Escape(Relative(folder, file))).Append("\" size=\"").Append(new FileInfo(file).Length).Append("\">\n      ")
                  .Append(Identity(name, processor)).Append("\n      ").Append(Hash(file)).Append("\n    </dependentAssembly>\n  </dependency>\n");
            else
                sb.Append("  <file name=\"").Append(Escape(Relative(folder, file))).Append("\" size=\"").Append(new FileInfo(file).Length).Append("\">\n    ")
                  .Append(Hash(file)).Append("\n  </file>\n");
        }
        return sb.Append("</asmv1:assembly>\n").ToString();
    }

    static string DeploymentManifest(Dictionary<string, string> o)
    {
        string toFile = Path.GetFullPath(o["ToFile"]);
        string appManifest = Path.GetFullPath(o["AppManifest"]);
        string processor = o["Processor"];
        bool install = "true".Equals(o["Install"], StringComparison.OrdinalIgnoreCase);
        string minVersion;
        o.TryGetValue("MinVersion", out minVersion);

        StringBuilder sb = new StringBuilder();
        sb.Append("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<asmv1:assembly manifestVersion=\"1.0\" ").Append(Namespaces).Append(">\n");
        sb.Append("  <assemblyIdentity name=\"").Append(Escape(Path.GetFileName(toFile))).Append("\" version=\"").Append(Escape(o["Version"]))
          .Append("\" publicKeyToken=\"0000000000000000\" language=\"neutral\" processorArchitecture=\"").Append(Escape(processor))
          .Append("\" xmlns=\"urn:schemas-microsoft-com:asm.v1\" />\n");
        sb.Append("  <description asmv2:publisher=\"").Append(Escape(o["Name"])).Append("\" asmv2:product=\"").Append(Escape(o["Name"]))
          .Append("\" xmlns=\"urn:schemas-microsoft-com:asm.v1\" />\n");
        sb.Append("  <deployment install=\"").Append(install ? "true" : "false").Append("\"");
        if (!string.IsNullOrEmpty(minVersion))
            sb.Append(" minimumRequiredVersion=\"").Append(Escape(minVersion)).Append("\"");
        sb.Append(">\n");
        if (install)
            sb.Append("    <subscription>\n      <update>\n        <beforeApplicationStartup />\n      </update>\n    </subscription>\n");
        sb.Append("    <deploymentProvider codebase=\"").Append(Escape(o["ProviderUrl"])).Append("\" />\n  </deployment>\n");
        sb.Append("  <dependency>\n    <dependentAssembly dependencyType=\"install\" codebase=\"")
          .Append(Escape(Relative(Path.GetDirectoryName(toFile), appManifest))).Append("\" size=\"").Append(new FileInfo(appManifest).Length).Append("\">\n");
        XmlDocument application = new XmlDocument();
        application.Load(appManifest);
        XmlElement identity = (XmlElement)application.DocumentElement.GetElementsByTagName("assemblyIdentity", "urn:schemas-microsoft-com:asm.v1")[0];
        sb.Append("      <assemblyIdentity");
        foreach (XmlAttribute attribute in identity.Attributes)
            sb.Append(' ').Append(attribute.LocalName).Append("=\"").Append(Escape(attribute.Value)).Append('"');
        sb.Append(" />\n");
        sb.Append("      ").Append(Hash(appManifest)).Append("\n    </dependentAssembly>\n  </dependency>\n");
        return sb.Append("</asmv1:assembly>\n").ToString();
    }

    static AssemblyName AssemblyNameOf(string file)
    {
        string extension = Path.GetExtension(file).ToLowerInvariant();
        if (extension != ".exe" && extension != ".dll")
            return null;
        try { return AssemblyName.GetAssemblyName(file); }
        catch (BadImageFormatException) { return null; }
    }

    static string Identity(AssemblyName name, string processor)
    {
        if (name == null)
            return "<assemblyIdentity name=\"\" version=\"0.0.0.0\" />";
        byte[] token = name.GetPublicKeyToken();
        return "<assemblyIdentity name=\"" + Escape(name.Name) + "\" version=\"" + name.Version + "\"" +
            (token != null && token.Length > 0 ? " publicKeyToken=\"" + BitConverter.ToString(token).Replace("-", "") + "\"" : "") +
            " language=\"neutral\" processorArchitecture=\"" + Escape(processor) + "\" />";
    }

    static string Hash(string file)
    {
        using (SHA256 sha = SHA256.Create())
        using (FileStream fs = File.OpenRead(file))
            return "<hash><dsig:Transforms><dsig:Transform Algorithm=\"urn:schemas-microsoft-com:HashTransforms.Identity\" /></dsig:Transforms>" +
                "<dsig:DigestMethod Algorithm=\"http://www.w3.org/2000/09/xmldsig#sha256\" /><dsig:DigestValue>" +
                Convert.ToBase64String(sha.ComputeHash(fs)) + "</dsig:DigestValue></hash>";
    }

    // Path of a file under a folder, with '\' as in the manifests of Windows
    static string Relative(string folder, string file)
    {
        string relative = Uri.UnescapeDataString(new Uri(Path.GetFullPath(folder).TrimEnd('/', '\\') + "/").MakeRelativeUri(new Uri(file)).ToString());
        return relative.Replace('/', '\\');
    }

    static string Escape(string value)
    {
        return SecurityElement.Escape(value ?? "");
    }
}
