/*
 * Holds process-wide statics shared by the publish classes: install-folder paths to scripts,
 * templates, bootstrapper and wrapper, output-folder names, SDK registry keys, and the mutable
 * state of a run. FolderType and normalizeFolderPath classify a publish target and give it a
 * trailing separator, so callers can append names directly.
 */
using System;

namespace PBIntelligentUpdater
{
    /// <summary>
    /// The constants (files under the install folder, registry keys, folder names) and the state of a publish run.
    /// </summary>
    public class PublishVariable
    {
        // The install folder: pbiu.exe and its pbiu folder
        public static readonly String c_baseDir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// These are built once at type initialization with no separator added after c_baseDir, so
        /// they rely on it ending in one; the separators inside are Windows-style '\\'.
        /// </summary>
        public static readonly String c_strGenAppManifestBat = c_baseDir + "pbiu\\commands\\GenAppManifest.bat";
        public static readonly String c_strGenDeployManifestBat = c_baseDir + "pbiu\\commands\\GenDeployManifest.bat";
        public static readonly String c_strXCopyFileBat = c_baseDir + "pbiu\\commands\\XCopyFile.bat";
        public static readonly String c_strPublishHTMTemplate = c_baseDir + "pbiu\\publish.htm";
        public static readonly String c_strSetupTemplateFile = c_baseDir + "pbiu\\BootStrapper\\setup.bin";
        public static readonly String c_strBootStrapperPackageFolder = c_baseDir + "pbiu\\BootStrapper\\Packages\\";
        public static readonly String c_strWrapperExeFile = c_baseDir + "pbiu\\wrapper\\pribemexWrapper.exe";
        public static readonly String c_strWrapperExeConfigFile = c_baseDir + "pbiu\\wrapper\\pribemexWrapper.exe.config";

        // Names in the output folder
        public const String c_NotifyIconAndBackgroundFolder = "UpdateNotifier";
        public const String c_strExecuteLogFile = "pbiu.log";

        // Where the Windows SDK tools (signtool.exe, mage.exe) are installed
        public const String c_strWindowsSDKRegistryValueName = "InstallationFolder";
        /// <summary>
        /// Each SDK version has a key and, for 64-bit Windows, a Wow6432Node twin where 32-bit
        /// software is registered; the value named by c_strWindowsSDKRegistryValueName is read
        /// under them.
        /// </summary>
        public const String c_strWinSDK80RegistryKey = @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v8.0";
        public const String c_strWinSDK803264RegistryKey = @"SOFTWARE\Wow6432Node\Microsoft\Microsoft SDKs\Windows\v8.0";
        public const String c_strWinSDK80ARegistryKey = @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v8.0A";
        public const String c_strWinSDK80A3264RegistryKey = @"SOFTWARE\Wow6432Node\Microsoft\Microsoft SDKs\Windows\v8.0A";
        public const String c_strWinSDK81ARegistryKey = @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v8.1A";
        public const String c_strWinSDK81A3264RegistryKey = @"SOFTWARE\Wow6432Node\Microsoft\Microsoft SDKs\Windows\v8.1A";
        public const String c_strWinSDKWin32Tools71RegistryKey = @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v7.1\WinSDKWin32Tools";
        public const String c_strWinSDKWin32Tools70ARegistryKey = @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v7.0A\WinSDKWin32Tools";
        public const String c_strWinSDKNetFx40Tools80ARegistryKey = @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v8.0A\WinSDK-NetFx40Tools";
        public const String c_strWinSDKNetFx40Tools80A3264RegistryKey = @"SOFTWARE\Wow6432Node\Microsoft\Microsoft SDKs\Windows\v8.0A\WinSDK-NetFx40Tools";
        public const String c_strWinSDKNetFx40Tools71RegistryKey = @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v7.1\WinSDK-NetFx40Tools";
        public const String c_strWinSDKNetFx40Tools70ARegistryKey = @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v7.0A\WinSDK-NetFx40Tools";
        public const String c_strWinSDKNetFx40Tools81ARegistryKey = @"SOFTWARE\Microsoft\Microsoft SDKs\Windows\v8.1A\WinSDK-NetFx40Tools";
        public const String c_strWinSDKNetFx40Tools81A3264RegistryKey = @"SOFTWARE\Wow6432Node\Microsoft\Microsoft SDKs\Windows\v8.1A\WinSDK-NetFx40Tools";

        // State of the run
        public static bool v_bHasError = false;
        /// <summary>
        /// These statics are never reset in this class, so a second run in the same process starts
        /// with the values the previous run left.
        /// </summary>
        public static bool v_bReportErrorToFile = false;
        public static String v_strErrorFile = null;
        public static String v_strOutputPath = null;
        public static String v_strMage = null;
        public static String v_strSignTool = null;

        /// <summary>
        /// Judges the folder type and ends the folder with its separator.
        /// </summary>
        /// <returns>a FileTransfer.PathType</returns>
        public static int FolderType(ref String strFolder)
        {
            // Inputs shorter than three characters are rejected first, which also guarantees
            // strFolder[1] exists for the drive check below.
            if (strFolder == null || strFolder.Length < 3)
                return (int)FileTransfer.PathType.INVALID;
            String strLower = strFolder.ToLower();
            if (strLower.StartsWith("ftp://") || strLower.StartsWith("http://") || strLower.StartsWith("https://"))
            {
                if (!strFolder.EndsWith("/"))
                    strFolder += "/";
                return (int)(strLower.StartsWith("ftp://") ? FileTransfer.PathType.FTP : FileTransfer.PathType.HTTP);
            }
            // A leading "\\" marks a share such as "\\server\share", which gets a trailing '\'.
            if (strFolder.StartsWith("\\\\"))
            {
                strFolder = normalizeFolderPath(strFolder);
                return (int)FileTransfer.PathType.SHAREFOLDER;
            }
            // A letter plus colon is a drive path, e.g. "C:\out" becomes "C:\out\" as DISK; a
            // leading '/' also counts as DISK. A relative "out\bin" is INVALID.
            if ((strLower[0] >= 'a' && strLower[0] <= 'z' && strFolder[1] == ':') || strFolder[0] == '/')
            {
                strFolder = normalizeFolderPath(strFolder);
                return (int)FileTransfer.PathType.DISK;
            }
            return (int)FileTransfer.PathType.INVALID;
        }

        /// <summary>
        /// Ends a folder path with its separator.
        /// </summary>
        public static String normalizeFolderPath(String strFolder)
        {
            // Null passes through, and an existing ending separator is kept, so repeated calls
            // change nothing.
            if (strFolder == null || strFolder.EndsWith("\\") || strFolder.EndsWith("/"))
                return strFolder;
            // The separator follows the path style: "/srv/out" gives "/srv/out/", "D:\pub" gives
            // "D:\pub\".
            return strFolder + (strFolder.StartsWith("/") ? "/" : "\\");
        }
    }
}
