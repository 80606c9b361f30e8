/*
 * Runs the publisher on a prepared sample application and checks what it writes. That covers the
 * published tree and its copy at the target location, the application and deployment manifests and
 * the publish page. It also covers a setup program with a prerequisite, and the exit code and
 * error file when publishing fails. Tree lists a folder's files as sorted relative paths so two
 * folders can be compared; FtpTests reuses it.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace PBIntelligentUpdater.Tests
{
    public class PublishTests
    {
        /// <summary>
        /// Strips the folder prefix, so folder must end with a separator. Sorting makes the result
        /// independent of enumeration order.
        /// </summary>
        internal static string[] Tree(string folder) =>
            Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => f.Substring(folder.Length)).OrderBy(f => f).ToArray();

        [Fact]
        public void PublishesTheApplicationToAFolder()
        {
            using (Publisher publisher = new Publisher())
            {
                string location = publisher.Folder + "pub/";
                Assert.Equal(0, publisher.Run(publisher.Settings(location)));
                Assert.Equal("", publisher.Error);

                string published = publisher.App + "published/";
                Assert.Equal(new[] { "1.0.0.1/data/readme.txt.deploy", "1.0.0.1/sampleapp.exe.config.deploy", "1.0.0.1/sampleapp.exe.deploy",
                                     "1.0.0.1/sampleapp.exe.iu.manifest", "publish.htm", "sampleapp.application", "sampleapp_1_0_0_1.application" },
                             Tree(published));
                Assert.Equal(Tree(published), Tree(location));

                // The application manifest: entry point, the custom permissions of the trust, the data file
                XmlDocument manifest = new XmlDocument();
                manifest.Load(location + "1.0.0.1/sampleapp.exe.iu.manifest");
                XmlNamespaceManager ns = new XmlNamespaceManager(manifest.NameTable);
                // Both manifests use the asm.v2 namespace, so XPath needs a prefix bound to it.
                ns.AddNamespace("v2", "urn:schemas-microsoft-com:asm.v2");
                Assert.Equal("sampleapp.exe", manifest.SelectSingleNode("//v2:entryPoint/v2:commandLine/@file", ns).Value);
                XmlElement permissions = (XmlElement)manifest.SelectSingleNode("//v2:trustInfo//v2:PermissionSet", ns);
                // The custom trust must yield a permission set without Unrestricted, holding the
                // FileIOPermission from the settings.
                Assert.False(permissions.HasAttribute("Unrestricted"));
                Assert.Equal("System.Security.Permissions.FileIOPermission", ((XmlElement)permissions.FirstChild).GetAttribute("class"));
                // The resource file with status 1 is marked as application data.
                Assert.Equal("applicationData", manifest.SelectSingleNode("//v2:file[@name='data\\readme.txt']/@writeableType", ns).Value);

                // The deployment manifest: update after start-up every time, file extensions mapped
                XmlDocument deployment = new XmlDocument();
                deployment.Load(location + "sampleapp.application");
                XmlElement deploy = (XmlElement)deployment.SelectSingleNode("//v2:deployment", ns);
                Assert.Equal("true", deploy.GetAttribute("mapFileExtensions"));
                // mapFileExtensions matches the .deploy suffixes; maximumAge 0 asks for an update
                // check every time.
                Assert.Equal("0", ((XmlElement)deploy.SelectSingleNode("v2:subscription/v2:update/v2:expiration", ns)).GetAttribute("maximumAge"));

                string page = File.ReadAllText(location + "publish.htm");
                Assert.Contains("<A HREF=\"sampleapp.application\">", page);
                Assert.Contains("Sample App", page);
                Assert.Contains("1.0.0.1", page);
            }
        }

        [Fact]
        public void PublishesTheSetupProgramWithItsPrerequisites()
        {
            using (Publisher publisher = new Publisher())
            {
                string location = publisher.Folder + "pub/";
                // Inserts the prerequisite block just before <Security> by plain text replacement.
                Assert.Equal(0, publisher.Run(publisher.Settings(location).Replace("<Security>",
                    "<Prerequisites><PrerequisiteType><FolderName>DotNetFX48</FolderName><Description>.NET Framework 4.8</Description>" +
                    "</PrerequisiteType></Prerequisites><Security>")));
                Assert.True(Directory.Exists(location + "SupportFiles/DotNetFX48"));
                Assert.Contains("<UL><LI>.NET Framework 4.8</LI></UL>", File.ReadAllText(location + "publish.htm"));

                // The bootstrapper (stand-in) lists the configuration written into it as a resource
                ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + location + "setup.exe\"") { UseShellExecute = false, RedirectStandardOutput = true };
                using (Process setup = Process.Start(start))
                {
                    string components = setup.StandardOutput.ReadToEnd();
                    setup.WaitForExit();
                    Assert.Equal("Sample App Installation\nexe: .NET Framework 4.8: " + location + "SupportFiles/DotNetFX48/ndp48-x86-x64-allos-enu.exe\n" +
                                 "openfile: Sample App: " + location + "sampleapp.application\n", components);
                }
            }
        }

        [Fact]
        public void PublishesWhenTheTraceLogCannotBeOpened()
        {
            using (Publisher publisher = new Publisher())
            {
                // A directory named pbiu.log keeps the log file from being opened; publishing must
                // still succeed.
                Directory.CreateDirectory(publisher.App + "pbiu.log");
                Assert.Equal(0, publisher.Run(publisher.Settings(publisher.Folder + "pub/")));
                Assert.Equal("", publisher.Error);
            }
        }

        [Theory]
        [InlineData("missing", "not exist!")]
        [InlineData("missing, braces in its name", "settings{1}.xml not exist!")]
        [InlineData("wrong extension", "Invalid params!")]
        [InlineData("broken settings", "Failed to publish the application.")]
        [InlineData("missing library", "Failed to copy the files to the publish folder.")]
        public void ReportsErrorsToTheErrorFile(string error, string message)
        {
            using (Publisher publisher = new Publisher())
            {
                string settings = publisher.Settings(publisher.Folder + "pub/");
                // A null settings text leaves the file unwritten. The braces case checks that a
                // name containing {1} appears verbatim in the message. A .txt name is refused,
                // half of the settings is not valid XML, and an unknown library fails the copy.
                int exitCode =
                    error == "missing" ? publisher.Run(null) :
                    error == "missing, braces in its name" ? publisher.Run(null, "settings{1}.xml") :
                    error == "wrong extension" ? publisher.Run(settings, "settings.txt") :
                    error == "broken settings" ? publisher.Run(settings.Substring(0, settings.Length / 2)) :
                    publisher.Run(settings.Replace("<ResourceFiles>", "<PBLibraryFiles><string>missing.pbd</string></PBLibraryFiles><ResourceFiles>"));
                Assert.Equal(1, exitCode);
                Assert.Contains(message, publisher.Error);
                // No failure may leave a pub folder behind.
                Assert.False(Directory.Exists(publisher.Folder + "pub"));
            }
        }
    }
}
