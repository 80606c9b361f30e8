/*
 * Entry point. It parses /name:value arguments into Options and prints usage when they do not
 * parse. Then it optionally backs up the pbt folder tree to a sibling folder with a _bak suffix,
 * and finally runs a PbtTranslator. The backup runs before translation, so it captures the files
 * before any rewrite.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;

namespace Sybase.EvmeLin.Tools.AcclKeyTranslator
{
    class Program
    {
        static void Main(string[] args)
        {
            Options opt = new Options();
            if (!Parse(args, ref opt))
            {
                PrintHelp();
                return;
            }
            string path;
            if (opt.Backup)
            {
                // E.g. pbt C:\proj\app.pbt backs up C:\proj into C:\proj_bak.
                path = Path.GetDirectoryName(Path.GetFullPath(opt.PbtPath));
                BackupDirectory(path, path + "_bak");
            }
            ITranslator translator = new PbtTranslator(opt.PbtPath, opt.OutDir, opt.FileCopied, opt.Logged);
            translator.Translate();
        }

        /// <summary>
        /// Copies a folder tree recursively, overwriting existing files. If a copy is refused
        /// because the destination is read-only, it clears that attribute and retries; any other
        /// access failure is rethrown.
        /// </summary>
        private static void BackupDirectory(string srcDir, string desDir)
        {
            // CreateDirectory also succeeds when the folder already exists.
            Directory.CreateDirectory(desDir);
            string[] srcFiles = Directory.GetFiles(srcDir);
            string tempDesFile;
            foreach (string srcFile in srcFiles)
            {
                tempDesFile = desDir + "\\" + Path.GetFileName(srcFile);
                try
                {
                    File.Copy(srcFile, tempDesFile, true);
                }
                catch (UnauthorizedAccessException )
                {
                    if(File.Exists(tempDesFile) && (File.GetAttributes(tempDesFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        File.SetAttributes(tempDesFile, File.GetAttributes(tempDesFile) & ~FileAttributes.ReadOnly);
                        File.Copy(srcFile, tempDesFile, true);
                    }
                    else
                    {
                        throw;
                    }
                }
            }
            string[] subSrcDirs = Directory.GetDirectories(srcDir);
            string subDesDir;
            foreach (string subSrcDir in subSrcDirs)
            {
                // Maps each child by its suffix, e.g. C:\proj\lib under C:\proj goes to
                // C:\proj_bak\lib.
                subDesDir = desDir + subSrcDir.Substring(srcDir.Length);
                BackupDirectory(subSrcDir,subDesDir);
            }
        }

        /// <summary>
        /// Returns false, which leads to the help text, when no argument is given, an argument
        /// lacks the /name:value shape, or a name is unknown. A later duplicate overwrites the
        /// earlier value.
        /// </summary>
        private static bool Parse(string[] args, ref Options opt)
        {
            if (args.Length < 1)
            {
                return false;
            }
            // \w+ stops at the first colon and .* takes the rest, so /t:G:\Temp\Example.pbt yields
            // action t and arg G:\Temp\Example.pbt with its drive colon intact.
            Regex regex = new Regex(@"/(?<action>\w+):(?<arg>.*)");
            Match match;
            string action;
            string arg;
            foreach (string a in args)
            {
                match = regex.Match(a);
                if (!match.Success)
                {
                    return false;
                }
                action = match.Result("${action}");                
                arg = match.Result("${arg}");
                switch (action.ToLower())
                {
                    case "t":
                    case "pbt":
                        opt.PbtPath = arg;
                        break;
                    case "o":
                    case "out":
                        opt.OutDir = arg;
                        break;
                    case "fc":
                        // Any value except false, in any casing, turns copying on.
                        opt.FileCopied = (arg.ToLower() == "false" ? false : true);
                        break;
                    case "bc":
                    case "backup":
                        // Only true, in any casing, turns these options on; anything else turns
                        // them off.
                        opt.Backup = (arg.ToLower() == "true" ? true:false);
                        break;
                    case "log":
                        opt.Logged = (arg.ToLower() == "true" ? true : false);
                        break;
                    default:
                        return false;
                }
            }
            return true;           
        }

        private static void PrintHelp()
        {
            Console.WriteLine("Replace all accelerator keys of menu object in pb target.");
            Console.WriteLine("");
            Console.WriteLine("AcclKeyTranslator /[t|pbt]:targetpath [/[o|out]:outdir] [/fc:[false|true]] [/[bc|backup]:[false|true]] [/log:[false|true]]");
            Console.WriteLine("");
            Console.WriteLine("For example:");
            Console.WriteLine("-- AcclKeyTranslator /t:G:\\Temp\\Example.pbt");
            Console.WriteLine("-- AcclKeyTranslator /pbt:G:\\Temp\\Example.pbt /out:G:\\out");
            Console.WriteLine("-- AcclKeyTranslator /pbt:G:\\Temp\\Example.pbt /out:G:\\out /fc:true");
            Console.WriteLine("-- AcclKeyTranslator /pbt:G:\\Temp\\Example.pbt /out:G:\\out /bc:true");
            Console.WriteLine("-- AcclKeyTranslator /pbt:G:\\Temp\\Example.pbt /log:true");
        }
    }
}
