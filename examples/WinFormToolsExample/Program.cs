/*
 * Does the IDE's part for the dialogs of Pribemex.EvmeLin.WinFormTools.
 *
 *   WinFormToolsExample.exe <target>=<library>[;<library>...] ...
 *       Shows the .NET class importer for these targets (the first is the default one) and,
 *       when it closes, prints PBLFile and SRUFile.
 *   WinFormToolsExample.exe --image <types> [<value>]
 *       Shows the image selector for the resource types (B, I, C, P), with value preselected,
 *       and prints the chosen value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pribemex.EvmeLin.WinFormTools.DotNetGenerator;
using Pribemex.EvmeLin.WinFormTools.ImageSelector;

namespace WinFormToolsExample
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length >= 2 && args[0] == "--image")
            {
                string value = args.Length > 2 ? args[2] : "";
                new ImageSelectorReal().Open(ref value, args[1], "Select Picture",
                    "Pictures (*.bmp;*.png;*.ico)|*.bmp;*.png;*.ico|All Files (*.*)|*.*");
                Console.WriteLine("Value: " + value);
                return 0;
            }
            if (args.Length == 0 || args[0].StartsWith("--"))
            {
                Console.Error.WriteLine("usage: WinFormToolsExample.exe <target>=<library>[;<library>...] ...");
                Console.Error.WriteLine("       WinFormToolsExample.exe --image <types> [<value>]");
                return 2;
            }

            var targetToLibraries = new Dictionary<string, string[]>();
            foreach (string arg in args)
            {
                string[] parts = arg.Split(new[] { '=' }, 2);
                targetToLibraries[parts[0]] = parts.Length > 1 ? parts[1].Split(';') : new string[0];
            }
            using (var view = new DotNetGeneratorView(targetToLibraries, args[0].Split('=')[0]))
            {
                view.ShowDialog();
                Console.WriteLine("PBLFile: " + view.PBLFile);
                Console.WriteLine("SRUFile: " + view.SRUFile);
            }
            return 0;
        }
    }
}
