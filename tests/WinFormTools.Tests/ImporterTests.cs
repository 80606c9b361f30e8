/*
 * Compiles a small sample library at run time and loads it through the generator's view model, the
 * way the import dialog does. It then ticks classes in a tree and checks the user-object source
 * written for them. The sample holds one class of each kind the generator rejects, overloads that
 * collide after type mapping, and two classes with the same short name in different namespaces.
 * Other tests check the type filter, the prefix rule on the advanced view, a target with no
 * libraries, and how the wrap and try-catch options change the output.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.CSharp;
using Pribemex.EvmeLin.WinFormTools.Common.Control;
using Pribemex.EvmeLin.WinFormTools.DotNetGenerator;
using Pribemex.EvmeLin.WinFormTools.DotNetGenerator.UserContorl;
using Xunit;

namespace WinFormTools.Tests
{
    public class ImporterTests
    {
        /// <summary>
        /// Add(ulong, ulong) maps to the same script types as Add(long, long), and Items returns a
        /// type with no mapping. Each of the last five types shows one rejection reason, and
        /// Demo.Other.Calculator repeats a class name.
        /// </summary>
        private const string SampleSource = @"
namespace Demo {
    public class Calculator {
        public int Add(int a, int b) { return a + b; }
        public long Add(long a, long b) { return a + b; }
        public long Add(ulong a, ulong b) { return 0; }
        public string Name { get; set; }
        public System.Collections.Generic.List<int> Items() { return null; }
    }
    public interface IShape { void Draw(); }
    public static class Helpers { public static int Twice(int x) { return 2 * x; } }
    public abstract class Base { public void Run() { } }
    public struct Point { public int X; }
    public class Box<T> { public void Run() { } }
    public class Hidden { private Hidden() { } public void Run() { } }
}
namespace Demo.Other {
    public class Calculator { public void Clear() { } }
}";

        /// <summary>
        /// The static Lazy compiles the sample once per process into a fresh folder under the temp
        /// path. Compile errors fail the first test that needs it, and the importer later writes
        /// its TmpCSharpObject files beside the output.
        /// </summary>
        private static readonly Lazy<string> SamplePath = new Lazy<string>(() =>
        {
            string dir = Path.Combine(Path.GetTempPath(), "WinFormToolsTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var options = new CompilerParameters { OutputAssembly = Path.Combine(dir, "Sample.dll") };
            CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(options, SampleSource);
            Assert.False(results.Errors.HasErrors, string.Join("\n", results.Errors.Cast<CompilerError>()));
            return options.OutputAssembly;
        });

        /// <summary>
        /// Loads the made assembly as the import view and the preview view do, with the given
        /// options, and returns the view model.
        /// </summary>
        private static DotNetGeneratorViewModel Load(bool isPackAgeObject, bool isTryCatch, out string error,
            int targetNetType = TargetNetType.Framework, string path = null)
        {
            // The load error arrives through the OnSrcDllError callback, so it is captured in a
            // local and copied to the out parameter only after FileName has been set.
            string loadError = null;
            path = path ?? SamplePath.Value;
            string pbl = Path.Combine(Path.GetDirectoryName(path), "app.pbl");
            var viewModel = new DotNetGeneratorViewModel
            {
                OnSrcDllError = e => loadError = e,
                OnAssemblyTreeNode = () => { },
                OnRefushPreTreeView = () => { },
                AssemblyContext = targetNetType == TargetNetType.Core ? new AssemblyContextCore() : (IAssemblyContext)new AssemblyContextFramework(),
                TargetNetType = targetNetType,
                PrefixClass = "nvo_",
                PrefixFunction = "of_",
                PrefixGetFunction = "of_get",
                PrefixSetFunction = "of_set",
                IsDistingObject = true,
                IsArgumentPrefix = true,
                IsPackAgeObject = isPackAgeObject,
                IsTryCatch = isTryCatch,
                PBDirectory = new Dictionary<string, string[]> { { "app.pbt", new[] { pbl } } },
                DefaultPBTPath = "app.pbt",
            };
            // PBTFileNames is set after the initializer, once PBDirectory and DefaultPBTPath are
            // in place; ATargetWithNoLibrariesCanBeChosen relies on the same order to get app.pbt
            // selected.
            viewModel.PBTFileNames = viewModel.PBDirectory.Keys.ToArray();
            // Setting FileName loads the assembly, so any error has already reached loadError by
            // the next line.
            viewModel.FileName = path;
            error = loadError;
            return viewModel;
        }

        /// <summary>
        /// Ticks the classes named in the select tree and builds the preview, as PreviewView does.
        /// </summary>
        private static TreeNode Choose(DotNetGeneratorViewModel viewModel, params string[] classNames)
        {
            var selectTree = new TriStateTreeView { CheckBoxes = true };
            selectTree.Nodes.AddRange(viewModel.AssemblyTreeView.ToArray());
            // The first node is the assembly, its children are the namespaces, and theirs are the
            // classes. A class is ticked whenever its text matches a given name, so "Calculator"
            // ticks both Calculator classes.
            foreach (TreeNode space in selectTree.Nodes[0].Nodes)
                foreach (TreeNode type in space.Nodes)
                    if (classNames.Contains(type.Text))
                        selectTree.SetNodeState(type, TriStateTreeView.Checked);
            // AddRange put the view model's own node objects into the select tree, so the checks
            // set there are what ConverterPreTreeView sees through AssemblyTreeView.
            viewModel.PreTreeView = ConverterPreTreeView.ToPreTreeView(viewModel);
            new TreeView().Nodes.AddRange(viewModel.PreTreeView.ToArray());
            // The first preview node is the target library, and its children are the user objects
            // to generate.
            return viewModel.PreTreeView[0];
        }

        [Fact]
        public void ImportWritesOneUserObjectPerChosenClass()
        {
            var viewModel = Load(true, true, out string error);
            Assert.Null(error);
            TreeNode pblNode = Choose(viewModel, "Calculator");

            IList<string> files = new PBUserObjectContext(pblNode).WriteAllUserObject(viewModel);

            string dir = Path.Combine(Path.GetDirectoryName(SamplePath.Value), "TmpCSharpObject");
            // The second Calculator gets the number 1 because its prefixed, lower-cased name,
            // nvo_calculator, clashes with the first; the files are read back as UTF-16.
            Assert.Equal(new[] { "nvo_calculator.sru", "nvo_calculator1.sru" },
                files.Select(f => f.Replace('\\', '/')).Select(Path.GetFileName).ToArray());
            string sru = File.ReadAllText(Path.Combine(dir, "nvo_calculator.sru"), Encoding.Unicode);
            Assert.StartsWith("$PBExportHeader$nvo_calculator.sru", sru);
            Assert.Contains("global type nvo_calculator from dotnetobject", sru);
            Assert.Contains("String is_classname = \"Demo.Calculator\"", sru);
            // int maps to long and long to longlong, and with IsArgumentPrefix on, parameter a
            // becomes al_a or all_a.
            Assert.Contains("public function long of_add(long al_a,long al_b)", sru);
            Assert.Contains("public function longlong of_add(longlong all_a,longlong all_b)", sru);
            // Add(ulong, ulong) has the same script types as Add(long, long): it gets a number.
            Assert.Contains("public function longlong of_add1(longlong all_a,longlong all_b)", sru);
            Assert.Contains("\tll_result = This.add(al_a,al_b)", sru);
            Assert.Contains("public function string of_getname()", sru);
            Assert.Contains("of_setname(string as_value)", sru);
            Assert.Contains("\tThis.name = as_value", sru);
            // Items returns List<int>, which has no script type, so no function is written for it.
            Assert.DoesNotContain("items", sru);
            string other = File.ReadAllText(Path.Combine(dir, "nvo_calculator1.sru"), Encoding.Unicode);
            Assert.Contains("String is_classname = \"Demo.Other.Calculator\"", other);
        }

        [Fact]
        public void CoreWayLoadsANet8LibraryThroughTheBridge()
        {
            // The sample built as a net8.0 class library by the SDK, as the .NET Core way expects.
            string dir = Path.Combine(Path.GetTempPath(), "WinFormToolsTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "Core.csproj"),
                "<Project Sdk=\"Microsoft.NET.Sdk\"><PropertyGroup><TargetFramework>net8.0</TargetFramework></PropertyGroup></Project>");
            File.WriteAllText(Path.Combine(dir, "Sample.cs"), SampleSource);
            // With -o out the build puts Core.dll, named after the project file, into the out
            // folder; a non-zero exit code fails the test and shows the build log.
            var start = new ProcessStartInfo("dotnet", "build -o out") { WorkingDirectory = dir, UseShellExecute = false, RedirectStandardOutput = true };
            using (Process build = Process.Start(start))
            {
                string log = build.StandardOutput.ReadToEnd();
                build.WaitForExit();
                Assert.True(build.ExitCode == 0, log);
            }

            var viewModel = Load(true, true, out string error, TargetNetType.Core, Path.Combine(dir, "out", "Core.dll"));

            Assert.Null(error);
            string sru = PBUserObjectGenerator.GeneratorSingleUserOject(Choose(viewModel, "Calculator").Nodes[0], viewModel);
            Assert.Contains("String is_classname = \"Demo.Calculator\"", sru);
            Assert.Contains("public function long of_add(long al_a,long al_b)", sru);
            // With the Core target the wrapper loads the library through LoadWithDotNetCore, where
            // the Framework target uses LoadWithDotNetFramework.
            Assert.Contains("ll_status = lnv_assembly.LoadWithDotNetCore(This.is_AssemblyPath)", sru);
        }

        [Fact]
        public void ATargetWithNoLibrariesCanBeChosen()
        {
            var viewModel = new DotNetGeneratorViewModel
            {
                PBDirectory = new Dictionary<string, string[]> { { "app.pbt", new string[0] } },
                DefaultPBTPath = "app.pbt",
            };
            viewModel.PBTFileNames = viewModel.PBDirectory.Keys.ToArray();
            // Even with an empty library list the target is selected, and it simply offers no
            // library names.
            Assert.Equal("app.pbt", viewModel.SelectPBTFile);
            Assert.Empty(viewModel.PBLFileNames);
        }

        [Fact]
        public void UnsupportedItemsAreListedWithTheirReason()
        {
            var viewModel = Load(true, true, out _);
            // Loading the sample raises the message flag because several of its items are
            // rejected.
            Assert.True(viewModel.IsMessageShow);
            var messages = new List<string>();
            // Collects the text of every leaf at any depth of the error tree, since the leaves
            // hold the reasons.
            void Collect(TreeNodeCollection nodes)
            {
                foreach (TreeNode node in nodes) { if (node.Nodes.Count == 0) messages.Add(node.Text); Collect(node.Nodes); }
            }
            Collect(viewModel.AssemblyErrorTreeView[0].Nodes);

            Assert.Contains("The return type List<Int32> is not supported.", messages);
            Assert.Contains("IShape is an interface, which cannot be created.", messages);
            Assert.Contains("Helpers is a static class, which cannot be created.", messages);
            Assert.Contains("Base is an abstract class, which cannot be created.", messages);
            Assert.Contains("Point is a structure, which is not supported.", messages);
            Assert.Contains("Box<T> is a generic class, which is not supported.", messages);
            Assert.Contains("Hidden has no public constructor, so it cannot be created.", messages);
        }

        [Fact]
        public void TypeCheckAcceptsScriptTypesOnly()
        {
            // Only the return values are checked here, so one list collects whatever the calls add
            // to it.
            var none = new List<string>();
            // Accepted are scalars, nullable scalars, arrays of them, byte[][] and by-ref
            // parameters; rejected are object, Guid and Guid?, other jagged arrays, generic lists
            // and void.
            foreach (Type supported in new[] { typeof(int), typeof(string), typeof(DateTime), typeof(int?),
                typeof(byte[]), typeof(byte[][]), typeof(long[]), typeof(int).MakeByRefType() })
                Assert.False(TypeCheck.IsErrorParameter(AssemblyParse.ParseType(supported), ref none), supported.Name);
            foreach (Type unsupported in new[] { typeof(object), typeof(Guid), typeof(Guid?), typeof(int[][]),
                typeof(List<int>), typeof(void) })
                Assert.True(TypeCheck.IsErrorParameter(AssemblyParse.ParseType(unsupported), ref none), unsupported.Name);
            // void is rejected as a parameter type but accepted as a return type.
            Assert.False(TypeCheck.IsErrorReturn(AssemblyParse.ParseType(typeof(void)), ref none));
        }

        [Fact]
        public void PrefixMustStartWithALetter()
        {
            var view = new AdvancedView();
            var box = (TextBox)view.Controls.Find("txtPrefixClass", true)[0];
            var errors = new List<string>();

            // A leading digit fails the naming rule and GetErrors reports the prefix along with
            // the rule; uo_1 passes and leaves no error behind.
            box.Text = "1uo";
            Assert.False(view.ValidationNamingRule(box));
            view.GetErrors(ref errors);
            Assert.Equal(new[] { "The prefix \"1uo\" is not valid. A prefix starts with a letter, followed by letters, digits or underscores." }, errors);

            box.Text = "uo_1";
            Assert.True(view.ValidationNamingRule(box));
            errors.Clear();
            view.GetErrors(ref errors);
            Assert.Empty(errors);
        }

        [Fact]
        public void EncapsulateAndTryCatchOptionsShapeTheWrappers()
        {
            // Each call loads and previews the sample afresh, so the two options are the only
            // difference between the outputs.
            string Generate(bool isPackAgeObject, bool isTryCatch)
            {
                var viewModel = Load(isPackAgeObject, isTryCatch, out _);
                return PBUserObjectGenerator.GeneratorSingleUserOject(Choose(viewModel, "Calculator").Nodes[0], viewModel);
            }

            string plain = Generate(false, false);
            // Without wrapping, the function returns the call result directly and no
            // create-on-demand code is written.
            Assert.Contains("Return This.add(al_a,al_b)", plain);
            Assert.DoesNotContain("of_createondemand", plain);

            string encapsulated = Generate(true, false);
            Assert.Contains("ll_status = lnv_assembly.LoadWithDotNetFramework(This.is_AssemblyPath)", encapsulated);
            // With wrapping on, the function first makes sure the object has been created on
            // demand.
            Assert.Contains("If Not This.of_createOnDemand( ) Then", encapsulated);
            Assert.DoesNotContain("Catch(runtimeerror re_error)", encapsulated);

            string tryCatch = Generate(true, true);
            Assert.Contains("Catch(runtimeerror re_error)", tryCatch);
            Assert.Contains("event ue_error ( )", tryCatch);

            // Turning encapsulation off turns try-catch off too.
            var model = Load(true, true, out _);
            // Clearing IsPackAgeObject also clears IsTryCatch, so try-catch output needs wrapping
            // turned on.
            model.IsPackAgeObject = false;
            Assert.False(model.IsTryCatch);
        }
    }
}
