/*
 * Tests the accelerator-key translator end to end. Each test builds a small application folder
 * under the temp directory, runs the translator's assembly entry point with command-line options,
 * and checks the files it leaves. xUnit creates a new instance for each test, so the constructor
 * and Dispose give every test its own fresh tree. The menu fixture pins the rewrite rules: "&File"
 * becomes "_File", "&&" becomes "&", and an existing underscore is doubled, so "my_file" becomes
 * "my__file".
 */
using System;
using System.IO;
using Xunit;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator.Tests
{
    public class TranslatorTests : IDisposable
    {
        /// <summary>
        /// A new GUID, formatted without hyphens, keeps each test's tree separate. The backup
        /// folder "app_bak" is a sibling of "app" inside this root, so deleting the root in Dispose
        /// removes it too.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "accl_" + Guid.NewGuid().ToString("N"));
        private readonly string _app;

        public TranslatorTests()
        {
            _app = Path.Combine(_root, "app");
            // Creating "lib" also creates the "app" folder above it.
            Directory.CreateDirectory(Path.Combine(_app, "lib"));
            // The IDE writes the library path with a backslash.
            File.WriteAllText(Path.Combine(_app, "app.pbt"),
                "<?xml version=\"1.0\"?><Project><ItemGroup><SubProject Include=\"lib\\lib.pbl\" /></ItemGroup></Project>");
            // The library file is empty; WritesToOutputFolderWithLogs still expects it to be
            // copied to the output folder.
            File.WriteAllText(Path.Combine(_app, "lib", "lib.pbl"), "");
            File.WriteAllText(Path.Combine(_app, "lib", "m_main.srm"),
                "global type m_main from menu\r\nthis.text = \"&File\"\r\nthis.text = \"Save && Close\"\r\nm_file.text = \"my_file\"\r\nend type\r\n");
            // This source has no ampersand. TranslatesMenusInPlaceAndBacksUp expects its bytes to
            // be unchanged, line endings included.
            File.WriteAllText(Path.Combine(_app, "lib", "m_plain.srm"), "this.text = \"Plain\"\r\n");
        }

        public void Dispose()
        {
            // Only an IOException is ignored, so a failed cleanup does not fail the test; any
            // other exception still propagates.
            try { Directory.Delete(_root, true); } catch (IOException) { }
        }

        private static void Run(params string[] args)
        {
            // Invokes the tool's Main directly through reflection on the loaded assembly, passing
            // the options as its single string-array argument.
            System.Reflection.Assembly.Load("Sybase.EvmeLin.Tools.AcclKeyTranslator").EntryPoint.Invoke(null, new object[] { args });
        }

        [Fact]
        public void TranslatesMenusInPlaceAndBacksUp()
        {
            string plain = Path.Combine(_app, "lib", "m_plain.srm");
            byte[] plainBefore = File.ReadAllBytes(plain);

            // /bc:true means translate in place after backing up. The asserts below expect no
            // ".bak" files in "lib" and a copy of the untranslated tree under "app_bak".
            Run("/t:" + Path.Combine(_app, "app.pbt"), "/bc:true");

            string[] lines = File.ReadAllLines(Path.Combine(_app, "lib", "m_main.srm"));
            Assert.Equal("this.text = \"_File\"", lines[1]);
            Assert.Equal("this.text = \"Save & Close\"", lines[2]);
            Assert.Equal("m_file.text = \"my__file\"", lines[3]);
            Assert.Equal(plainBefore, File.ReadAllBytes(plain));
            Assert.Empty(Directory.GetFiles(Path.Combine(_app, "lib"), "*.bak"));
            Assert.Contains("\"&File\"", File.ReadAllText(Path.Combine(_root, "app_bak", "lib", "m_main.srm")));
        }

        [Fact]
        public void BacksUpATargetGivenByItsFileName()
        {
            string cwd = Directory.GetCurrentDirectory();
            // The current directory is process-wide, so it is restored in finally even if Run
            // throws. The test expects a relative target name to give the same "app_bak" location
            // as a full path.
            Directory.SetCurrentDirectory(_app);
            try { Run("/t:app.pbt", "/bc:true"); }
            finally { Directory.SetCurrentDirectory(cwd); }

            Assert.Equal("this.text = \"_File\"", File.ReadAllLines(Path.Combine(_app, "lib", "m_main.srm"))[1]);
            Assert.Contains("\"&File\"", File.ReadAllText(Path.Combine(_root, "app_bak", "lib", "m_main.srm")));
        }

        [Fact]
        public void WritesToOutputFolderWithLogs()
        {
            string outDir = Path.Combine(_root, "out");
            string original = File.ReadAllText(Path.Combine(_app, "lib", "m_main.srm"));

            // With /o: the source stays untouched and the whole target, including the .pbt and the
            // empty .pbl, is written to outDir. The /log:true option adds "app.log" and "app.err",
            // both named after the target file.
            Run("/t:" + Path.Combine(_app, "app.pbt"), "/o:" + outDir, "/log:true");

            Assert.Equal(original, File.ReadAllText(Path.Combine(_app, "lib", "m_main.srm")));
            Assert.True(File.Exists(Path.Combine(outDir, "app.pbt")));
            Assert.True(File.Exists(Path.Combine(outDir, "lib", "lib.pbl")));
            Assert.Contains("\"_File\"", File.ReadAllText(Path.Combine(outDir, "lib", "m_main.srm")));
            string log = File.ReadAllText(Path.Combine(outDir, "app.log"));
            Assert.Contains("this.text = \"Save & Close\"", log);
            // One library is counted because the .pbt lists a single SubProject.
            Assert.Contains("The total number of pbls is: 1", log);
            // Only a change outside "this.text" is listed as possibly wrong.
            string err = File.ReadAllText(Path.Combine(outDir, "app.err"));
            Assert.Contains("m_file.text = \"my__file\"", err);
            Assert.DoesNotContain("_File", err);
        }

        [Fact]
        public void UnknownOptionTranslatesNothing()
        {
            string before = File.ReadAllText(Path.Combine(_app, "lib", "m_main.srm"));
            // An unrecognised option such as /x:1 must stop the run before any file is rewritten.
            Run("/t:" + Path.Combine(_app, "app.pbt"), "/x:1");
            Assert.Equal(before, File.ReadAllText(Path.Combine(_app, "lib", "m_main.srm")));
        }
    }
}
