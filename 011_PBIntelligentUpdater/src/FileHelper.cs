using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace PBIntelligentUpdater
{
    /// <summary>
    /// Path validation, the File and Directory calls of the publisher, and running the tools.
    /// </summary>
    public class FileHelper
    {
        /// <summary>
        /// Returns the full path of a local file or folder, or null when it is no valid path.
        /// </summary>
        public static String validateLocalPath(String strPath)
        {
            if (strPath == null || strPath.Trim() == "" || strPath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
                return null;
            try
            {
                return Path.GetFullPath(strPath.Trim());
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Checks that a file can be written: a valid path in an existing folder.
        /// </summary>
        public static bool validateOutputFile(String strFile)
        {
            String strFullPath = validateLocalPath(strFile);
            if (strFullPath == null || Path.GetFileName(strFullPath) == "")
                return false;
            return Directory.Exists(Path.GetDirectoryName(strFullPath));
        }

        /// <summary>
        /// Checks that the install link (the publish page address) is a web, file or share address.
        /// </summary>
        public static bool validateInstallLink(String strLink)
        {
            Uri uri;
            if (strLink == null || strLink.IndexOf('"') >= 0 || !Uri.TryCreate(strLink, UriKind.Absolute, out uri))
                return false;
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps || uri.Scheme == Uri.UriSchemeFile;
        }

        public static bool FileExists(String strFile)
        {
            return File.Exists(strFile);
        }

        public static void FileCopy(String strSource, String strDest, bool bOverwrite)
        {
            File.Copy(strSource, strDest, bOverwrite);
        }

        public static void FileDelete(String strFile)
        {
            File.Delete(strFile);
        }

        public static String FileReadAllText(String strFile)
        {
            return File.ReadAllText(strFile);
        }

        public static void FileWriteAllText(String strFile, String strContent)
        {
            File.WriteAllText(strFile, strContent);
        }

        public static void FileSetAttributes(String strFile, FileAttributes attributes)
        {
            File.SetAttributes(strFile, attributes);
        }

        public static FileInfo CreateFileInfo(String strFile)
        {
            return new FileInfo(strFile);
        }

        public static DirectoryInfo CreateDirectoryInfo(String strFolder)
        {
            return new DirectoryInfo(strFolder);
        }

        public static bool DirectoryExists(String strFolder)
        {
            return Directory.Exists(strFolder);
        }

        public static void DirectoryCreateDirectory(String strFolder)
        {
            Directory.CreateDirectory(strFolder);
        }

        public static void DirectoryDelete(String strFolder, bool bRecursive)
        {
            Directory.Delete(strFolder, bRecursive);
        }

        public static String[] DirectoryGetFiles(String strFolder)
        {
            return InFolder(strFolder, Directory.GetFiles(strFolder));
        }

        public static String[] DirectoryGetFiles(String strFolder, String strPattern)
        {
            return InFolder(strFolder, Directory.GetFiles(strFolder, strPattern));
        }

        public static String[] DirectoryGetFiles(String strFolder, String strPattern, SearchOption option)
        {
            return InFolder(strFolder, Directory.GetFiles(strFolder, strPattern, option));
        }

        public static String[] DirectoryGetFileSystemEntries(String strFolder)
        {
            return InFolder(strFolder, Directory.GetFileSystemEntries(strFolder));
        }

        /// <summary>
        /// Gives the found paths as the folder path joined with the names by '\', as the callers build their own paths.
        /// </summary>
        private static String[] InFolder(String strFolder, String[] entries)
        {
            String strPrefix = (strFolder.EndsWith("\\") || strFolder.EndsWith("/")) ? strFolder : strFolder + "\\";
            for (int i = 0; i < entries.Length; i++)
            {
                if (entries[i].StartsWith(strFolder))
                    entries[i] = strPrefix + entries[i].Substring(strFolder.Length).TrimStart('\\', '/').Replace('/', '\\');
            }
            return entries;
        }

        /// <summary>
        /// Runs a tool or a helper script and waits for it.
        /// </summary>
        /// <param name="strFile">The program, in quotes or not</param>
        /// <param name="strArguments">Its command line</param>
        /// <param name="bCheckExitCode">Whether an exit code other than 0 is a failure (a program's; a script's is not reliable)</param>
        /// <param name="strErrorMessage">The error reported on failure</param>
        public static bool ProcessFile(String strFile, String strArguments, bool bCheckExitCode, String strErrorMessage)
        {
            try
            {
                Process p = new Process();
                p.StartInfo.FileName = strFile.Trim().Trim('"');
                p.StartInfo.Arguments = strArguments;
                if (Path.DirectorySeparatorChar == '/')
                {
                    // No cmd.exe here: the arguments are split as a batch file does and handed on with this system's paths
                    p.StartInfo.FileName = p.StartInfo.FileName.Replace('\\', '/');
                    StringBuilder sb = new StringBuilder();
                    foreach (String strArgument in SplitArguments(strArguments))
                        sb.Append(" \"").Append(strArgument.Replace('\\', '/').Replace("\"", "\\\"")).Append('"');
                    p.StartInfo.Arguments = sb.ToString();
                }
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.CreateNoWindow = true;
                PublishLogger.LogInformation(p.StartInfo.FileName + p.StartInfo.Arguments);
                p.Start();
                p.WaitForExit();
                if (bCheckExitCode && p.ExitCode != 0)
                {
                    PublishLogger.LogInformation(p.StartInfo.FileName + " exited with " + p.ExitCode);
                    PublishLogger.LogError(strErrorMessage);
                    return false;
                }
            }
            catch (Exception e)
            {
                PublishLogger.LogException(e);
                PublishLogger.LogError(strErrorMessage);
                return false;
            }
            return true;
        }

        private static List<String> SplitArguments(String strArguments)
        {
            List<String> arguments = new List<String>();
            StringBuilder current = null;
            bool bInQuotes = false;
            foreach (char c in strArguments ?? "")
            {
                if (c == '"')
                {
                    bInQuotes = !bInQuotes;
                    if (current == null)
                        current = new StringBuilder();
                }
                else if (char.IsWhiteSpace(c) && !bInQuotes)
                {
                    if (current != null)
                        arguments.Add(current.ToString());
                    current = null;
                }
                else
                {
                    if (current == null)
                        current = new StringBuilder();
                    current.Append(c);
                }
            }
            if (current != null)
                arguments.Add(current.ToString());
            return arguments;
        }
    }
}
