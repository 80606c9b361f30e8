/*
 * Builds a versioned ClickOnce publish folder for a compiled application, with its manifests and,
 * optionally, a setup bootstrapper and an HTML page. PrepareLocalFiles runs the steps in a fixed
 * order. It resolves paths and finds mage.exe and signtool.exe, rebuilds
 * OutputPath\published\<version>, copies the payload, and patches the exe's .config. It then
 * generates, adjusts and signs the application and deployment manifests, adds ".deploy" to payload
 * files, and builds setup.exe and the page. Steps share the PublishProperty they rewrite in place
 * plus private fields set early and read later, so order matters; a failing step logs and returns
 * false.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Permissions;
using System.Xml;
using System.Xml.XPath;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using PBIntelligentUpdater.res;
using Microsoft.Win32.SafeHandles;

namespace PBIntelligentUpdater
{
    /// <summary>
    /// One instance drives one publish run. Paths are built by plain concatenation such as
    /// OutputPath + "published\\", so after path resolution OutputPath is expected to end in a
    /// backslash.
    /// </summary>
    public class FileOrganization
    {
        /// <summary>
        /// Holds the text "true" or "false" rather than a bool. CheckAndInitVariables sets it to
        /// "false" for online-only updates. It is passed verbatim to the deployment manifest
        /// script, and SetConfigFile compares it as a string.
        /// </summary>
        private String _strIfInstall;
        /// <summary>
        /// Zone name passed to the application manifest script. Custom maps to "LocalIntranet". An
        /// unmatched SecurityTypeID leaves it unassigned.
        /// </summary>
        private String _strSecurity;
        /// <summary>
        /// Deployment manifest file name derived from the exe name by CheckAndInitVariables. It is
        /// used for the manifest's identity, the setup link, the publish page link and the
        /// versioned copy.
        /// </summary>
        private String _strDeploymentManifestFileWithNoPath = "";
        private PublishProperty _publishProperty;
        /// <summary>
        /// Starts as the PBAppIcon value read by SetConfigFile, which may be relative to
        /// OutputPath. CopyIconFile then cuts it to a bare file name, which AdjustAppManifest
        /// writes into the manifest description. An empty or blank value turns off all icon
        /// handling.
        /// </summary>
        private String _appIcon = "";
        /// <summary>
        /// When true, PrepareLocalFiles publishes the wrapper exe in place of the real native exe,
        /// and GenerateWrapperExe points the wrapper's config at the real one.
        /// </summary>
        private bool _forNativeApplication;
        /// <summary>
        /// Real native exe name, saved before ExeFileName is replaced by the wrapper name; later
        /// written as EntrypointFileName in the wrapper config.
        /// </summary>
        private String _strPBNativeEntryPointFile;

        /// <summary>
        /// Keeps the settings object; every step reads it through this field and several steps
        /// overwrite its paths and defaults.
        /// </summary>
        public FileOrganization(PublishProperty property)
        {
            this._publishProperty = property;
        }

        /// <summary>
        /// Returns true only when every step succeeds, and stops at the first failure after logging
        /// it. Files already written into the output folder are left in place. The order is fixed.
        /// Init resolves paths and tool locations, then the version folder is created and filled.
        /// The config is patched before the manifests are generated. Linked assembly resources are
        /// copied, then ".deploy" is added, and last come setup.exe and the page.
        /// </summary>
        public bool PrepareLocalFiles()
        {
            // The swap must happen before CheckAndInitVariables, because the deployment manifest
            // name, the copy whitelist and the config lookup all derive from ExeFileName.
            if (_forNativeApplication) //  Native application
            {
                // Save the original exe file name (this is the real native application)
                _strPBNativeEntryPointFile = _publishProperty.General.ExeFileName;
                //modify the _publishProperty.General.ExeFileName to the fixed file name - pribemexWrapper.exe
                _publishProperty.General.ExeFileName = Path.GetFileName(PublishVariable.c_strWrapperExeFile);
            }

            // Must run first: it turns relative paths into full ones and sets the global mage and
            // signtool paths used by the manifest and signing steps.
            if (!CheckAndInitVariables()) return false;
            // Recreates the version folder empty, so every copy step below writes into a fresh
            // folder.
            if (!CreateLocalFolderStructure()) return false;
            try
            {
                // With a PB target folder, only whitelisted files and the listed libraries,
                // resources and assemblies are copied. Without one, the whole OutputPath tree is
                // mirrored, minus any "published" folder.
                if (_publishProperty.General.PBTargetFolder != null)
                CopyRelatedFiles();
                else
                CopySpecifyFolder();
            }
            catch (Exception ex)
            {
                PublishLogger.LogException(ex);
                PublishLogger.LogError(ResourceMessage.ID_ERROR_COPYFILETOPUBLISHFOLDER);
                return false;
            }

            // Runs after the copy step because it writes into the version folder. It must also
            // precede SetConfigFile, which in native mode looks for the wrapper's config under the
            // swapped ExeFileName.
            if (_forNativeApplication) //  Native application
            {
                try {
                    // Generate pribemexWrapper.exe
                    GenerateWrapperExe();
                }
                catch (Exception ex)
                {
                    PublishLogger.LogException(ex);
                    return false;
                }
            }

            // Runs before CopyIconFile, which needs the _appIcon value this step reads, and before
            // manifest generation, so the folder content is final when the manifest is built from
            // it.
            if (!SetConfigFile()) return false;
            // Result not checked: an icon copy failure is only logged and publishing goes on.
            CopyIconFile();
            // Generates, adjusts and signs both manifests. The deployment manifest is written to
            // the published folder, outside the version folder.
            if (!GenerateXMLManifest()) return false;
            string strErrorMessage;
            try
            {
                strErrorMessage = "";
                // Linked (non-embedded) resource files of referenced assemblies are added to the
                // version folder here; a missing one fills strErrorMessage and aborts.
                if (!CopyFilesInAssembly(ref strErrorMessage))
                {
                    PublishLogger.LogError(strErrorMessage);
                    return false;
                }
            }
            catch (Exception ex)
            {
                PublishLogger.LogException(ex);
                PublishLogger.LogError(ResourceMessage.ID_ERROR_COPY_FILESINASSEMBLY);
                return false;
            }

            try
            {
                // The rename comes after the manifests are built. AdjustDeployManifest sets
                // mapFileExtensions="true", which tells ClickOnce clients to fetch the payload
                // files with the ".deploy" suffix.
                AddDeploySuffixToFiles();
            }
            catch (Exception ex)
            {
                PublishLogger.LogException(ex);
                PublishLogger.LogError(ResourceMessage.ID_ERROR_RENAMETODEPLOYFILES);
                return false;
            }

            try
            {
                // Does nothing and succeeds when no prerequisites are configured.
                if (!GenerateSetupFile()) return false;
            }
            catch (Exception ex)
            {
                PublishLogger.LogException(ex);
                PublishLogger.LogError(ResourceMessage.ID_ERROR_GENSETUPFILE);
                return false;
            }

            // The publish page is optional; an exception while building it fails the whole run.
            if (_publishProperty.Publish.GeneratePublishPage)
            {
                try
                {
                    GeneratePublishHTMFile();
                }
                catch (Exception ex)
                {
                    PublishLogger.LogException(ex);
                    PublishLogger.LogError(ResourceMessage.ID_ERROR_GENPUBLISHPAGE);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads one value under HKEY_LOCAL_MACHINE, opening the key read-only. It returns null
        /// when the key or value is missing or an exception occurs (the exception is logged). Other
        /// value types are returned through ToString. Callers chain several calls and take the
        /// first non-null result.
        /// </summary>
        private String GetRegItemValue(String strSubKey, String strValueName)
        {
            String strRet = null;

            try
            {
                Microsoft.Win32.RegistryKey registryKey;
                
                registryKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(strSubKey, false);
                if (registryKey != null)
                {
                    Object objTemp = registryKey.GetValue(strValueName);

                    if (objTemp != null)
                    {
                        strRet = objTemp.ToString();
                    }
                    registryKey.Close();
                }
            }
            catch (Exception ex)
            {
                PublishLogger.LogException(ex);
            }
    
            return strRet;
        }

        /// <summary>
        /// Initialize some variables and check whether there are some errors
        /// </summary>
        /// <returns></returns>
        private bool CheckAndInitVariables()
        {
            // Paths are made absolute first, so the FolderType checks below see full paths.
            SetWholePath();
            bool bIsSDK80 = false;
            try //Get some file path in the registry and check the existence of the file
            {
                // On an OS reporting version 6.2 under Win32NT, the newer SDK registry chain is
                // searched; elsewhere only two older keys are tried.
                if (Environment.OSVersion.Version.Major == 6
                    && Environment.OSVersion.Version.Minor == 2
                    && Environment.OSVersion.Platform == PlatformID.Win32NT)
                {
                    bIsSDK80 = true;
                }
                String strNetFramework40Path;
                String strWinSDKPath;
                
                // Six keys are tried in fixed order and the first non-null value wins. The found
                // folder is then pointed at its x86 bin folder, e.g. "C:\SDK" becomes
                // "C:\SDK\bin\x86\".
                if (bIsSDK80) {
                        strWinSDKPath = GetRegItemValue(PublishVariable.c_strWinSDK80RegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                    if (strWinSDKPath == null)
                        strWinSDKPath = GetRegItemValue(PublishVariable.c_strWinSDK803264RegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                    if (strWinSDKPath == null)
                        strWinSDKPath = GetRegItemValue(PublishVariable.c_strWinSDK80ARegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                    if (strWinSDKPath == null)
                        strWinSDKPath = GetRegItemValue(PublishVariable.c_strWinSDK80A3264RegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                    if (strWinSDKPath == null)
                        strWinSDKPath = GetRegItemValue(PublishVariable.c_strWinSDK81ARegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                    if (strWinSDKPath == null)
                        strWinSDKPath = GetRegItemValue(PublishVariable.c_strWinSDK81A3264RegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);
                    if (strWinSDKPath != null)
                    {
                        if (!strWinSDKPath.EndsWith("\\"))
                            strWinSDKPath += "\\";

                        strWinSDKPath += "bin\\x86\\";
                    }
                    

                }
                else {
                    // On other OS versions the registry value is used as the tools folder
                    // directly, with no bin\x86 suffix.
                    strWinSDKPath = GetRegItemValue(PublishVariable.c_strWinSDKWin32Tools71RegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                    if (strWinSDKPath == null)
                        strWinSDKPath = GetRegItemValue(PublishVariable.c_strWinSDKWin32Tools70ARegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);
                }

                // A null result from validateLocalPath counts the same as no registry entry and
                // stops init.
                strWinSDKPath = FileHelper.validateLocalPath(strWinSDKPath);

                if (strWinSDKPath == null) //Not found
                {
                    PublishLogger.LogError(ResourceMessage.ID_ERROR_NOWINSDK);
                    return false;
                }

                // The .NET tools folder that holds mage.exe is searched through six keys in fixed
                // order, whatever the OS branch.
                strNetFramework40Path = GetRegItemValue(PublishVariable.c_strWinSDKNetFx40Tools80ARegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                if (strNetFramework40Path == null)
                    strNetFramework40Path = GetRegItemValue(PublishVariable.c_strWinSDKNetFx40Tools80A3264RegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                if (strNetFramework40Path == null)
                    strNetFramework40Path = GetRegItemValue(PublishVariable.c_strWinSDKNetFx40Tools71RegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                if (strNetFramework40Path == null)
                    strNetFramework40Path = GetRegItemValue(PublishVariable.c_strWinSDKNetFx40Tools70ARegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                if (strNetFramework40Path == null)
                    strNetFramework40Path = GetRegItemValue(PublishVariable.c_strWinSDKNetFx40Tools81ARegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                if (strNetFramework40Path == null)
                    strNetFramework40Path = GetRegItemValue(PublishVariable.c_strWinSDKNetFx40Tools81A3264RegistryKey,
                                                                       PublishVariable.c_strWindowsSDKRegistryValueName);

                strNetFramework40Path = FileHelper.validateLocalPath(strNetFramework40Path);

                if (strNetFramework40Path == null)
                {
                    PublishLogger.LogError(ResourceMessage.ID_ERROR_NONETSDK);
                }

                // Both folders end in a backslash afterwards, so the tool file names can be
                // appended directly.
                if (!strNetFramework40Path.EndsWith("\\"))
                    strNetFramework40Path += "\\";
                if (!strWinSDKPath.EndsWith("\\"))
                    strWinSDKPath += "\\";

                // Stored in static fields, which GenerateXMLManifest (mage) and GenerateSetupFile
                // (signtool) read later.
                PublishVariable.v_strMage = strNetFramework40Path + "mage.exe";
                PublishVariable.v_strSignTool = strWinSDKPath + "signtool.exe";

                // Both tools must exist on disk; a missing one fails init before any file is
                // touched.
                if (!FileHelper.FileExists(PublishVariable.v_strMage))
                {
                    PublishLogger.LogError(ResourceMessage.ID_ERROR_NOMAGE);
                    return false;
                }

                if (!FileHelper.FileExists(PublishVariable.v_strSignTool))
                {
                    PublishLogger.LogError(ResourceMessage.ID_ERROR_NOSignTool);
                    return false;
                }

            }
            catch (Exception e)
            {
                PublishLogger.LogException(e);
                return false;
            }

            //to check file path and URL
            if (_publishProperty.General.PBTargetFolder != null && PublishVariable.FolderType(ref _publishProperty.General.PBTargetFolder) == 0)
            {
                PublishLogger.LogError(ResourceMessage.ID_INVALID_PBTARGETFOLDER);
                return false;
            }
            if (PublishVariable.FolderType(ref _publishProperty.General.OutputPath) == 0)
            {
                PublishLogger.LogError(ResourceMessage.ID_INVALID_OUTPUTFOLDER);
                return false;
            }
            if (PublishVariable.FolderType(ref _publishProperty.Publish.InstallLink) == 0 && _publishProperty.Publish.InstallLocationMode != 2)
            {
                PublishLogger.LogError(ResourceMessage.ID_INVALID_INSTALLLINK);
                return false;
            }
            if (PublishVariable.FolderType(ref _publishProperty.Update.ValidUpdateLink) == 0)
            {
                PublishLogger.LogError(ResourceMessage.ID_INVALID_UPDATELINK);
                return false;
            }

            // An online-only application is published as not installable, which also turns off the
            // notifier icon in SetConfigFile.
            if (_publishProperty.Update.IsOnlineOnly)
            {
                _strIfInstall = "false";
            }
            else
            {
                _strIfInstall = "true";
            }

            // Example: "My App.exe" becomes "My App.application", then the space removal gives
            // "MyApp.application". The replace is case-sensitive and hits every ".exe" in the
            // name.
            _strDeploymentManifestFileWithNoPath = _publishProperty.General.ExeFileName.Replace(".exe", ".application");
            _strDeploymentManifestFileWithNoPath = _strDeploymentManifestFileWithNoPath.Replace(" ","");
            // The zone name is the base permission set passed to the manifest script. Custom
            // starts from LocalIntranet, and AdjustAppManifest later swaps in the custom
            // permissions for every non-FullTrust choice.
            switch (_publishProperty.Security.SecurityTypeID)
            {
                case (int)Security.FullTrust:
                    _strSecurity = "FullTrust";
                    break;
                case (int)Security.LocalIntranet:
                    _strSecurity = "LocalIntranet";
                    break;
                case (int)Security.Internet:
                    _strSecurity = "Internet";
                    break;
                case (int)Security.Custom:
                    _strSecurity = "LocalIntranet";
                    break;
                default:
                    break;
            }

            // An empty certificate becomes the literal text "null". Later steps read that marker
            // to sign manifests with the bundled .pfx file and to skip signing setup.exe.
            if (_publishProperty.Publish.Certificate == null || _publishProperty.Publish.Certificate == "")
                _publishProperty.Publish.Certificate = "null";

            // An empty company name gets a fixed default, so the publisher attribute and the page
            // placeholder are not blank; a null name is left as is.
            if (_publishProperty.General.CompanyName == "")
                _publishProperty.General.CompanyName = "Pribemex";

            return true;
        }

        /// <summary>
        /// Check whether the output folder has been created
        /// </summary>
        /// <returns></returns>
        private bool CreateLocalFolderStructure()
        {
            // OutputPath must already exist; only the published and version subfolders are created
            // here.
            DirectoryInfo objDir = FileHelper.CreateDirectoryInfo(_publishProperty.General.OutputPath);
            if (!objDir.Exists)
            {
                PublishLogger.LogError(ResourceMessage.ID_NOTEXIST_PUBLISHFOLDER);
                return false;
            }
            try
            {
                // The published folder is kept between runs because it holds the deployment
                // manifests and setup files for every version.
                if (!FileHelper.DirectoryExists(_publishProperty.General.OutputPath + "published"))
                {
                    FileHelper.DirectoryCreateDirectory(_publishProperty.General.OutputPath + "published");
                }
                // An existing folder for the same version is deleted with its contents, so stale
                // files from an earlier run are not hashed or published again.
                String strTmpFolder = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString();
                if (FileHelper.DirectoryExists(strTmpFolder))
                    FileHelper.DirectoryDelete(strTmpFolder, true);
                FileHelper.DirectoryCreateDirectory(strTmpFolder);
            }
            catch (Exception ex)
            {
                PublishLogger.LogException(ex);
                return false;
            }

            return true;
        }
        // Writing configurations
        private bool SetConfigFile()
        {
            // Patches the <exe>.config copied into the version folder. It reads appSettings
            // entries by attribute position: the first attribute is the key and the second is
            // overwritten with a setting. For example, key "UpdateNotifierEnabled" gets "yes" only
            // when ShowIcon is set and the app is installable. Title text and polling interval
            // keep their template values when the setting is empty or 0. PBAppIcon is read, not
            // written.
            bool ret1 = false;

            XmlDocument xmlDocTmp = new XmlDocument();

            String strXMlFile = "";
            String strAppConfigFolder = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString() + "\\";
            // The search pattern is the exact config name; if it matches several files the first
            // is used, and with none the step fails.
            String[] strFiles = FileHelper.DirectoryGetFiles(strAppConfigFolder, _publishProperty.General.ExeFileName + ".config");
            //Find file
            if (strFiles.Length > 0)
            {
                strXMlFile = strFiles[0];
            }
            else
            {
                PublishLogger.LogError(ResourceMessage.ID_ERROR_NOTEXISTFILE + _publishProperty.General.ExeFileName + ".config !");
                return ret1;
            }
            xmlDocTmp.Load(strXMlFile);
            // appSettings is looked up as a direct child of the document element.
            XmlNode appSettingNode = xmlDocTmp.DocumentElement.SelectSingleNode("appSettings");

            for (int i = 0; i < appSettingNode.ChildNodes.Count; i++)
            {
                // Comments, text nodes and entries with fewer than two attributes are skipped,
                // because the code below reads attributes by index.
                if (appSettingNode.ChildNodes[i].Attributes == null || appSettingNode.ChildNodes[i].Attributes.Count <= 1)
                {
                    continue;
                }
                // Keys are compared case-insensitively with the fixed names below; unknown keys
                // are left unchanged.
                String tmp_attributeName = appSettingNode.ChildNodes[i].Attributes[0].Value;

                if (tmp_attributeName.Equals("UpdateNotifierApplicationName", StringComparison.OrdinalIgnoreCase)) //product name
                {
                    appSettingNode.ChildNodes[i].Attributes[1].Value = _publishProperty.General.ProductName;
                }
                else if (tmp_attributeName.Equals("UpdateNotifierUpdateDescription", StringComparison.OrdinalIgnoreCase)) //description
                {
                    appSettingNode.ChildNodes[i].Attributes[1].Value = _publishProperty.Publish.PublishDescription;
                }
                else if (tmp_attributeName.Equals("UpdateNotifierEnabled", StringComparison.OrdinalIgnoreCase)) //taskbar icon
                {
                    if (_publishProperty.Notify.ShowIcon && _strIfInstall == "true")
                    {
                        appSettingNode.ChildNodes[i].Attributes[1].Value = "yes";
                    }
                    else
                    {
                        appSettingNode.ChildNodes[i].Attributes[1].Value = "no";
                    }
                }
                else if (tmp_attributeName.Equals("UpdateNotifierIcon", StringComparison.OrdinalIgnoreCase)) //notifier icon
                {
                    if (!_publishProperty.Notify.UseDefaultIcon)
                    {
                        // The path is relative to the application folder and matches where
                        // CopyRelatedFiles puts the custom icon; with the default icon the value
                        // is cleared.
                        appSettingNode.ChildNodes[i].Attributes[1].Value = PublishVariable.c_NotifyIconAndBackgroundFolder + "\\" + Path.GetFileName(_publishProperty.Notify.IconFileName);
                    }
                    else
                    {
                        appSettingNode.ChildNodes[i].Attributes[1].Value = "";
                    }
                }
                else if (tmp_attributeName.Equals("UpdateNotifierBackground", StringComparison.OrdinalIgnoreCase)) //notifier background
                {
                    if (!_publishProperty.Notify.UseDefaultBackgroundFile)
                    {
                        appSettingNode.ChildNodes[i].Attributes[1].Value = PublishVariable.c_NotifyIconAndBackgroundFolder + "\\" + Path.GetFileName(_publishProperty.Notify.BackgroundFileName);
                    }
                    else
                    {
                        appSettingNode.ChildNodes[i].Attributes[1].Value = "";
                    }
                }              
                else if (tmp_attributeName.Equals("UpdateNotifierTitleText", StringComparison.OrdinalIgnoreCase)) //notifier title text
                {
                    if (_publishProperty.Notify.WindowTitle != "")
                    {
                        appSettingNode.ChildNodes[i].Attributes[1].Value = _publishProperty.Notify.WindowTitle;
                    }
                }
                else if (tmp_attributeName.Equals("UpdateNotifierIsPollForUpdate", StringComparison.OrdinalIgnoreCase)) //poll for updates
                {
                    if (_publishProperty.Notify.IsPollForUpdate)
                    {
                        appSettingNode.ChildNodes[i].Attributes[1].Value = "yes";
                    }
                    else
                    {
                        appSettingNode.ChildNodes[i].Attributes[1].Value = "no";
                    }
                }
                else if (tmp_attributeName.Equals("UpdateNotifierPollingIntervals", StringComparison.OrdinalIgnoreCase)) //polling interval
                {
                    if (_publishProperty.Notify.PollingIntervals != 0)
                    {
                        appSettingNode.ChildNodes[i].Attributes[1].Value = _publishProperty.Notify.PollingIntervals.ToString();
                    }
                }
                else if (tmp_attributeName.Equals("PBAppIcon", StringComparison.OrdinalIgnoreCase))//current application icon
                {
                    // Captured for CopyIconFile and AdjustAppManifest; the config entry itself is
                    // not changed.
                    _appIcon = appSettingNode.ChildNodes[i].Attributes[1].Value;
                }
            }

            try
            {
                // Any load or lookup error above throws out of this method. Only a save failure is
                // logged here and returns false.
                xmlDocTmp.Save(strXMlFile);
                ret1 = true;
            }
            catch (Exception ex)
            {
                PublishLogger.LogException(ex);
                PublishLogger.LogError(ResourceMessage.ID_ERROR_SAVEFILE + _publishProperty.General.ExeFileName + ".config !");
                return ret1;
            }
            return ret1;
            
        }

        /// <summary>
        /// Copies from OutputPath only the listed runtime files, any ".netmodule", and the exe's
        /// own files. It then copies PB libraries, resource files or folders, Win32 libraries,
        /// referenced assemblies and custom notifier images into the version folder. Most copies
        /// overwrite; resource files that already exist at the destination are not copied again.
        /// </summary>
        private void CopyRelatedFiles()
        {
            String strDestFolder = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString() + "\\";
            String[] folderFiles = FileHelper.DirectoryGetFiles(_publishProperty.General.OutputPath);
            String file;
            bool bCopy;
            // The exe-derived entries, e.g. for "App.exe": "app.resource.dll", "app.exe",
            // "app.exe.config", "app.exe.manifest". Matching ignores case, so the lowercasing does
            // not narrow the match.
            String[] strNecessaryFiles = 
            {
                "com.sybase.ejb.net.dll", "com.sybase.iiop.net.dll",
                
                //EvmeLin native files
                "Sybase.EvmeLin.DataWindow.Win.dll", "Sybase.EvmeLin.DataWindow.Interop.dll",
                "Sybase.EvmeLin.EditMask.Win.dll", "Sybase.EvmeLin.EditMask.Interop.dll",
                "Sybase.EvmeLin.Graph.Win.dll", "Sybase.EvmeLin.Graph.Core.dll", "Sybase.EvmeLin.Graph.Interop.dll",
                "Microsoft.Ink.dll", "Microsoft.Ink.resources.dll",
                "Sybase.EvmeLin.RTC.Win.dll", "Sybase.EvmeLin.RTC.Interop.dll",
                "Sybase.EvmeLin.ADO.dll",
                "Sybase.EvmeLin.Common.dll",
                "Sybase.EvmeLin.Core.dll",
                "Sybase.EvmeLin.Db.dll", "Sybase.EvmeLin.Db.tlb",
				"Sybase.EvmeLin.DbExt.dll",
                "Sybase.EvmeLin.Interop.dll",
                "Sybase.EvmeLin.Win.dll",
                "Sybase.EvmeLin.WinWebDataWindowCommon.dll",
                "Sybase.Data.AseClient.dll",
                "Sybase.EvmeLin.DataWindow.Excel12.dll",
                "Sybase.EvmeLin.DBPainter.dll",
                "Sybase.DataWindow.Common.dll",
                "Sybase.DataWindow.Core.dll",
                "Sybase.DataWindow.Interop.dll",
                "Sybase.DataWindow.Shared.dll",
                "Sybase.DataWindow.Wpf.dll",
                "Sybase.EvmeLin.DataSource.Db2.dll",
                "Sybase.EvmeLin.DataSource.Db.dll",
                "Sybase.EvmeLin.DataSource.dll",
                "Sybase.EvmeLin.DataSource.Sharing.dll",
                "Sybase.EvmeLin.DataSource.WS.dll",
                "Sybase.EvmeLin.WPF.dll",
                "Sybase.EvmeLin.WPF.Controls.dll",
                "Sybase.EvmeLin.WPF.Controls.Skins.dll",
                "Sybase.EvmeLin.Compiler.Assist.dll",
                "Sybase.EvmeLin.WCF.Runtime.dll",
                "Sybase.Evmelin.WebService.Runtime.dll",
                "Sybase.EvmeLin.WebService.RuntimeRemoteLoader.dll",

                _publishProperty.General.ExeFileName.ToLower().Replace(".exe", ".resource.dll"),
                _publishProperty.General.ExeFileName.ToLower(),
                _publishProperty.General.ExeFileName.ToLower()+ ".config",
                _publishProperty.General.ExeFileName.ToLower()+ ".manifest"
							   
            };
            foreach (String sourceFileName in folderFiles)
            {
                file = Path.GetFileName(sourceFileName);
                bCopy = false;
                // Any .netmodule is copied whatever its name, since module files are loaded next
                // to the assembly that references them.
                if (file.EndsWith(".netmodule", StringComparison.CurrentCultureIgnoreCase))
                {
                    bCopy = true;
                }
                else
                {
                    foreach (String strTmp in strNecessaryFiles)
                    {
                        if (file.Equals(strTmp, StringComparison.CurrentCultureIgnoreCase))
                        {
                            bCopy = true;
                            break;
                        }
                    }
                }
                if (bCopy)
                {
                    // Hidden is cleared on the copy, so the published file does not carry the
                    // source's hidden flag; other attributes are kept.
                    FileHelper.FileCopy(sourceFileName, strDestFolder + file, true);
                    FileInfo fileInfo = FileHelper.CreateFileInfo(strDestFolder + file);
                    if ((fileInfo.Attributes & FileAttributes.Hidden) != 0)
                    {
                        FileHelper.FileSetAttributes(strDestFolder + file, fileInfo.Attributes & ~FileAttributes.Hidden);
                    }    
                }                
            }
                        
            //copy PB binding libraries
            if (_publishProperty.PBLibraryFiles != null)
            {
                String strTmpFile;
                // Library paths were made absolute by SetWholePath. Only the file name is kept at
                // the destination, so two libraries with the same name overwrite each other.
                for (int i = 0; i < _publishProperty.PBLibraryFiles.Length; i++)
                {
                    if (_publishProperty.PBLibraryFiles[i] != "" && _publishProperty.PBLibraryFiles[i] != null)
                    {
                        strTmpFile = Path.GetFileName(_publishProperty.PBLibraryFiles[i]);

                        FileHelper.FileCopy(_publishProperty.PBLibraryFiles[i], strDestFolder + strTmpFile, true);
                    }
                }
            }
            //copy PB resource files
            if (_publishProperty.ResourceFiles != null)
            {
                String strTmpFile;
                String strTmpDirRoot;
                String strTmpDirDest;
                String tmpFolder;
                bool bIsResourceAFolder;
                for (int i = 0; i < _publishProperty.ResourceFiles.Length; i++)
                {
                    // Resource names are relative to PBTargetFolder; a trailing backslash marks a
                    // folder entry rather than a file.
                    strTmpFile = _publishProperty.ResourceFiles[i].FileName;
                    if (strTmpFile.EndsWith("\\"))
                        bIsResourceAFolder = true;
                    else
                        bIsResourceAFolder = false;
                    if (strTmpFile != "" && strTmpFile != null)
                    {
                        strTmpDirRoot = _publishProperty.General.PBTargetFolder;
                        strTmpDirDest = strDestFolder;
                        // Walks the path one segment at a time, extending source and destination
                        // and creating each destination folder. Example "images\icons\a.png": both
                        // roots gain "images\icons\" and the file part becomes "a.png". For
                        // "images\" the file part ends empty, so the folder itself is copied.
                        while (strTmpFile.Contains("\\"))
                        {
                            tmpFolder = strTmpFile.Substring(0, strTmpFile.IndexOf("\\"));
                            strTmpDirRoot += tmpFolder + "\\";
                            strTmpDirDest += tmpFolder + "\\";
                            strTmpFile = strTmpFile.Substring(strTmpFile.IndexOf("\\") + 1, strTmpFile.Length - strTmpFile.IndexOf("\\") - 1);
                            if (!FileHelper.DirectoryExists(strTmpDirDest))
                            {
                                FileHelper.DirectoryCreateDirectory(strTmpDirDest);
                            }
                        }
                        if (!bIsResourceAFolder)
                        {
                            // An existing destination file is kept, so the first entry naming a
                            // file wins over later duplicates.
                            if (!FileHelper.FileExists(strTmpDirDest + strTmpFile))
                            {
                                FileHelper.FileCopy(strTmpDirRoot + strTmpFile, strTmpDirDest + strTmpFile, true);
                                FileInfo fileInfo = FileHelper.CreateFileInfo(strTmpDirDest + strTmpFile);
                                if ((fileInfo.Attributes & FileAttributes.Hidden) != 0)
                                {
                                    FileHelper.FileSetAttributes(strTmpDirDest + strTmpFile, fileInfo.Attributes & ~FileAttributes.Hidden);
                                }
                            }
                        }
                        else
                        {
                            // The entry's Recursive flag decides whether subfolders are copied
                            // too.
                            copyDirectory(strTmpDirRoot + strTmpFile, strTmpDirDest + strTmpFile, _publishProperty.ResourceFiles[i].Recursive);
                        }
                    }
                }
            }

            //copy win32 libray files
            if (_publishProperty.Win32LibraryFiles != null)
            {
                String strTmpFile;
                for (int i = 0; i < _publishProperty.Win32LibraryFiles.Length; i++)
                {
                    if (_publishProperty.Win32LibraryFiles[i] != "" && _publishProperty.Win32LibraryFiles[i] != null)
                    {
                        strTmpFile = Path.GetFileName(_publishProperty.Win32LibraryFiles[i]);
                        FileHelper.FileCopy(_publishProperty.Win32LibraryFiles[i], strDestFolder + strTmpFile, true); 
                    }
                }
            }

            //copy referenced assembly dll files
            if (_publishProperty.ReferenceAssemblyFiles != null)
            {
                // These assemblies are also read by CopyFilesInAssembly, which copies their linked
                // resource files from the same source folder.
                String strTmpFile;
                for (int i = 0; i < _publishProperty.ReferenceAssemblyFiles.Length; i++)
                {
                    if (_publishProperty.ReferenceAssemblyFiles[i] != "" && _publishProperty.ReferenceAssemblyFiles[i] != null)
                    {
                        strTmpFile = Path.GetFileName(_publishProperty.ReferenceAssemblyFiles[i]);
                        FileHelper.FileCopy(_publishProperty.ReferenceAssemblyFiles[i], strDestFolder + strTmpFile, true);
                    }
                }
            }

            //copy notifier icon file
            if (!_publishProperty.Notify.UseDefaultIcon)
            {
                // Custom notifier images go into a subfolder whose relative path SetConfigFile
                // writes into the exe config.
                if (!FileHelper.DirectoryExists(strDestFolder + PublishVariable.c_NotifyIconAndBackgroundFolder))
                {
                    FileHelper.DirectoryCreateDirectory(strDestFolder + PublishVariable.c_NotifyIconAndBackgroundFolder);
                }
                FileHelper.FileCopy(_publishProperty.Notify.IconFileName, 
                    strDestFolder + PublishVariable.c_NotifyIconAndBackgroundFolder + "\\" + Path.GetFileName(_publishProperty.Notify.IconFileName), true);
            }

            //copy notifier background file
            if (!_publishProperty.Notify.UseDefaultBackgroundFile)
            {
                if (!FileHelper.DirectoryExists(strDestFolder + PublishVariable.c_NotifyIconAndBackgroundFolder))
                {
                    FileHelper.DirectoryCreateDirectory(strDestFolder + PublishVariable.c_NotifyIconAndBackgroundFolder);
                }
                FileHelper.FileCopy(_publishProperty.Notify.BackgroundFileName,
                    strDestFolder + PublishVariable.c_NotifyIconAndBackgroundFolder + "\\" + Path.GetFileName(_publishProperty.Notify.BackgroundFileName), true);
            }
        }

        /// <summary>
        /// Used when no PB target folder is set: the whole OutputPath tree is mirrored into the
        /// version folder.
        /// </summary>
        private void CopySpecifyFolder()
        {
            String strDestFolder = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString() + "\\";
            copyOutPutDirectory(_publishProperty.General.OutputPath, strDestFolder);
        }

        /// <summary>
        /// copy app icon
        /// </summary>
        private void CopyIconFile()
        {
            // Copies the icon named in the config into the version folder. A relative name is
            // taken as relative to OutputPath. The copy does not overwrite, and any failure is
            // only logged. Whether or not the copy worked, _appIcon is cut to the bare file name,
            // e.g. "res\app.ico" becomes "app.ico", for the manifest description.
            if (_appIcon.Trim() == "")
                return;
            try
            {
                String strDestFolder = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString() + "\\";

                if (!Path.IsPathRooted(_appIcon))
                {
                    _appIcon = _publishProperty.General.OutputPath + _appIcon;
                }

                FileHelper.FileCopy(_appIcon, strDestFolder + Path.GetFileName(_appIcon), false);
            }
            catch (Exception ex)
            {
                PublishLogger.LogException(ex);
            }

            _appIcon = Path.GetFileName(_appIcon);
        }

        /// <summary>
        /// Modify pribemexWrapper.exe.config and generate pribemexWapper.exe
        /// </summary>
        private void GenerateWrapperExe()
        {
            // Copy pribemexWrapper.config and pribemexWrapper.exe to the /published/version folder 
            String strDestFolder = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString() + "\\";
            // The wrapper exe and config come from fixed locations and are copied without
            // overwrite into the version folder.
            string strWrapperExeName = Path.GetFileName(PublishVariable.c_strWrapperExeFile);
            string strWrapperConfigExeName = Path.GetFileName(PublishVariable.c_strWrapperExeConfigFile);

            FileHelper.FileCopy(PublishVariable.c_strWrapperExeFile, strDestFolder + strWrapperExeName, false);
            FileHelper.FileCopy(PublishVariable.c_strWrapperExeConfigFile, strDestFolder + strWrapperConfigExeName, false);

            // Modify pribemexWrapper.exe.config
            string strConfigFile = strDestFolder + strWrapperConfigExeName;
            XmlDocument xmlDocTmp = new XmlDocument();
            xmlDocTmp.Load(strConfigFile);

            XmlNode rootNode = xmlDocTmp.DocumentElement;
            if(rootNode == null)
                return;
            
            // The first child of the root is treated as appSettings. Each of its children is
            // expected to have "key" and "value" attributes; the EntrypointFileName entry gets the
            // saved real exe name.
            XmlNode xmlAppSettingsNode = rootNode.ChildNodes[0];
            foreach (XmlNode singleNode in xmlAppSettingsNode)
            {
                if(singleNode.Attributes["key"].Value.Equals("EntrypointFileName"))
                singleNode.Attributes["value"].Value = _strPBNativeEntryPointFile;
            }
            
            xmlDocTmp.Save(strConfigFile);
        }
                    
        /// <summary>
        /// Recursive mirror of a folder tree. Directories named "published" are skipped at every
        /// depth (ignoring case), so the output folder's own publish tree, which holds the
        /// destination, is not copied into itself.
        /// </summary>
        private void copyOutPutDirectory(string Src, string Dst)
        {
            // A trailing separator is added so child names can be appended directly.
            if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
                Dst = Dst + Path.DirectorySeparatorChar;
            if (!FileHelper.DirectoryExists(Dst))
            {
                FileHelper.DirectoryCreateDirectory(Dst);
            }
            String[] fileList = FileHelper.DirectoryGetFileSystemEntries(Src);
            FileInfo fileInfo;
            foreach (String file in fileList) 
            {
                if (FileHelper.DirectoryExists(file)) 
                {
                    if (!Path.GetFileName(file).Equals("published", StringComparison.InvariantCultureIgnoreCase))
                    copyOutPutDirectory(file, Dst + Path.GetFileName(file));
                }
                else 
                {
                    // Files overwrite existing copies and lose the hidden attribute, as in the
                    // selective copy.
                    FileHelper.FileCopy(file, Dst + Path.GetFileName(file), true);
                    fileInfo = FileHelper.CreateFileInfo(Dst + Path.GetFileName(file));
                    if ((fileInfo.Attributes & FileAttributes.Hidden) != 0)
                    {
                        FileHelper.FileSetAttributes(Dst + Path.GetFileName(file), fileInfo.Attributes & ~FileAttributes.Hidden);
                    }
                }                              
            }
        }

        /// <summary>
        /// Copy the resource source files to the target folder
        /// </summary>
        /// <param name="Src"></param>
        /// <param name="Dst"></param>
        /// <param name="isRec">Whether to copy the sub folders</param>
        private void copyDirectory(string Src, string Dst, bool isRec)
        {
            // Like copyOutPutDirectory, but subfolders are copied only when isRec is true and no
            // folder names are excluded. Hidden Thumbs.db files are skipped; a visible one is
            // copied.
            if (Dst[Dst.Length - 1] != Path.DirectorySeparatorChar)
                Dst = Dst + Path.DirectorySeparatorChar;
            if (!FileHelper.DirectoryExists(Dst))
            {
                FileHelper.DirectoryCreateDirectory(Dst);
            }
            String[] fileList = FileHelper.DirectoryGetFileSystemEntries(Src);
            FileInfo fileInfo;
            foreach (String file in fileList)
            {
                if (FileHelper.DirectoryExists(file))
                {
                    if (isRec)
                    {
                        copyDirectory(file, Dst + Path.GetFileName(file), isRec);
                    }
                }
                else
                {
                    // The name check ignores case; only a Thumbs.db that is also hidden is
                    // skipped.
                    if (Path.GetFileName(file).ToLower().Equals("thumbs.db"))
                    {
                        fileInfo = FileHelper.CreateFileInfo(file);
                        if ((fileInfo.Attributes & FileAttributes.Hidden) != 0)
                        {
                            continue;
                        }
                    }
                    FileHelper.FileCopy(file, Dst + Path.GetFileName(file), true);
                    fileInfo = FileHelper.CreateFileInfo(Dst + Path.GetFileName(file));
                    if ((fileInfo.Attributes & FileAttributes.Hidden) != 0)
                    {
                        FileHelper.FileSetAttributes(Dst + Path.GetFileName(file), fileInfo.Attributes & ~FileAttributes.Hidden);
                    }
                }
            }
        }

        /// <summary>
        /// Copy the resource files in the assembly
        /// </summary>
        /// <param name="strErrorMessage"></param>
        /// <returns></returns>
        private bool CopyFilesInAssembly(ref String strErrorMessage)
        {
            // Loads each referenced assembly from disk and lists its manifest resources. For each
            // one stored in a separate file beside the assembly, it copies that file into the
            // version folder. The first missing file sets strErrorMessage to name it and the
            // assembly, and returns false. With no referenced assemblies it returns true.
            String strDestFolder = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString() + "\\";
            if (_publishProperty.ReferenceAssemblyFiles != null)
            {
                String strFileName;
                Assembly ass;
                String strTmpFolder;
                String[] strResName;
                ManifestResourceInfo info;
                for (int i = 0; i < _publishProperty.ReferenceAssemblyFiles.Length; i++)
                {
                    if (_publishProperty.ReferenceAssemblyFiles[i] != "" && _publishProperty.ReferenceAssemblyFiles[i] != null)
                    {
                        strFileName = _publishProperty.ReferenceAssemblyFiles[i];
                        // LoadFile loads the assembly into the current process to read its
                        // resource table; a file that cannot be loaded throws to the caller, which
                        // logs it.
                        ass = Assembly.LoadFile(strFileName);
                        strTmpFolder = Path.GetDirectoryName(strFileName);
                        if (!strTmpFolder.EndsWith("\\"))
                            strTmpFolder = strTmpFolder + "\\";
                        strResName = ass.GetManifestResourceNames();
                        foreach(String strRName in strResName) 
                        {
                            info = ass.GetManifestResourceInfo(strRName);
                            // A resource with a FileName whose location lacks the Embedded flag
                            // lives in a separate file beside the assembly, and that file must
                            // ship with it.
                            if ((info.FileName != null) && ((info.ResourceLocation &
                            ResourceLocation.Embedded) != ResourceLocation.Embedded)) 
                            {
                                if (FileHelper.FileExists(strTmpFolder + info.FileName))
                                {
                                    FileHelper.FileCopy(strTmpFolder + info.FileName, strDestFolder + info.FileName, true);
                                }
                                else
                                {
                                    strErrorMessage = "Cannot find resource file \"" + info.FileName + "\". This file is required by the assembly \"" + strFileName + "\".";
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Generate the deployment manifest
        /// </summary>
        /// <returns></returns>
        private bool GenerateXMLManifest()
        {
            // Runs the app-manifest script, edits the result, and signs it with mage. It then runs
            // the deploy-manifest script, edits that, signs it, and keeps a version-stamped copy.
            // Each external step returns false on failure through ProcessFile with its own error
            // id. The application manifest "<exe>.iu.manifest" stays in the version folder; the
            // deployment manifest goes into the published folder.
            String strErrorMessage = "";
            String strManifestTemplate = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString() + "\\"
                                                        + _publishProperty.General.ExeFileName + ".iu.manifest";

            String strTmpFolder = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString();
            bool ret1 = false;
            string strParameters = "";
            String strMachineType="";
            // Only the exact text "32-bit or 64-bit" gives the "msil" processor architecture; any
            // other value gives "x86".
            if (_publishProperty.General.ExePlatform == "32-bit or 64-bit")
            {
                strMachineType = "msil";
            }
            else
            {
                strMachineType = "x86";
            }
            strParameters = " \"" + PublishVariable.v_strMage + "\" \"" + strManifestTemplate + "\" \"" +
                _publishProperty.General.ExeFileName.Replace(".exe", "") + "\" " +
                _publishProperty.Publish.PublishVersion.ToString() + " \"" + strTmpFolder + "\" " + _strSecurity + " \"" + strMachineType + "\"";

            ret1 = FileHelper.ProcessFile(PublishVariable.c_strGenAppManifestBat, strParameters, false,
                                                                                ResourceMessage.ID_ERROR_GENAPPMANIFEST);
            if (!ret1) return false;
            try
            {
                // The manifest is edited before signing, since a change after signing would make
                // the signature invalid.
                AdjustAppManifest(strManifestTemplate);
            }
            catch (Exception ex)
            {
                PublishLogger.LogInformation(strErrorMessage);
                PublishLogger.LogException(ex);
                PublishLogger.LogError(ResourceMessage.ID_ERROR_GENAPPMANIFEST);
                return false;
            }

            // The "null" marker from init selects the bundled .pfx under the base directory; a
            // real value is passed to mage as a certificate thumbprint.
            if (_publishProperty.Publish.Certificate == "null")
            {
                strParameters = " -sign \"" + strManifestTemplate + "\" -CertFile \"" +
                    PublishVariable.c_baseDir + "pbiu\\commands\\mycert.pfx\"";
            }
            else
            {
                strParameters = " -sign \"" + strManifestTemplate + "\" -CertHash \"" +
                                _publishProperty.Publish.Certificate + "\"";
            }
            ret1 = FileHelper.ProcessFile("\"" + PublishVariable.v_strMage + "\"", strParameters, true, 
                                                ResourceMessage.ID_ERROR_SIGNAPPLICATIONMANIFEST);
            if (!ret1) return false;

            // The deployment manifest sits one level above the version folders, and clients
            // download it from the update link plus its file name.
            String file_in =_publishProperty.General.OutputPath + "published\\" + _strDeploymentManifestFileWithNoPath;
            String download_from = _publishProperty.Update.ValidUpdateLink + _strDeploymentManifestFileWithNoPath;
            String minversion = "";
            if (_publishProperty.Update.NeedUpdateMinVersion == false ||
                _publishProperty.Update.UpdateMinVersion.ToString() == "1.0.0.0")
            {
                minversion ="null"; //设置成空值既代表不强制更新
            }
            else
            {
                minversion=_publishProperty.Update.UpdateMinVersion.ToString();
            }

            // Arguments in script order: mage, application manifest, certificate, install flag,
            // deployment manifest path, product name, version, download URL, minimum version,
            // architecture. Certificate, min version and the flags travel as plain tokens, so
            // "null" arrives as a literal word.
            strParameters = " \"" + PublishVariable.v_strMage + "\" \"" + strManifestTemplate + "\" \"" + _publishProperty.Publish.Certificate + "\" " +
                _strIfInstall + " \"" + file_in + "\" \"" + _publishProperty.General.ProductName + "\" " + _publishProperty.Publish.PublishVersion.ToString() +
                " \"" + download_from + "\" " + minversion + " \"" + strMachineType + "\"";


            ret1 = FileHelper.ProcessFile(PublishVariable.c_strGenDeployManifestBat, strParameters, false,
                                                                         ResourceMessage.ID_ERROR_GENDEPLOYMANIFEST);
            if (!ret1) return false;

            try
            {
                // Identity, publisher, extension mapping and update policy are set before the
                // deployment manifest is signed.
                AdjustDeployManifest(file_in);
            }
            catch (Exception ex)
            {
                PublishLogger.LogInformation(strErrorMessage);
                PublishLogger.LogException(ex);
                PublishLogger.LogError(ResourceMessage.ID_ERROR_ADJUSTDEPLOYMANIFEST);
                return false;
            }
            
            if (_publishProperty.Publish.Certificate == "null")
            {
                strParameters = " -sign \"" + file_in + "\" -CertFile \"" +
                    PublishVariable.c_baseDir + "pbiu\\commands\\mycert.pfx\"";
            }
            else
            {
                strParameters = " -sign \"" + file_in + "\" -CertHash \"" +
                                _publishProperty.Publish.Certificate + "\"";
            }
            ret1 = FileHelper.ProcessFile("\"" + PublishVariable.v_strMage + "\"", strParameters, true, 
                                            ResourceMessage.ID_ERROR_SIGNDEPLOYMANIFEST);
            if (!ret1) return false;

            String[] strVersion = _publishProperty.Publish.PublishVersion.ToString().Split('.');
            String strTmpVersion = "";
            for (int i = 0; i < strVersion.Length; i++)
                strTmpVersion += "_" + strVersion[i];
            String strTmpDest = _publishProperty.General.OutputPath + "published\\" + _strDeploymentManifestFileWithNoPath.Replace(".application", strTmpVersion + ".application");
            FileHelper.FileCopy(file_in, strTmpDest, true);
            return true;
        }
        /// <summary>
        /// Generate setup file
        /// </summary>
        /// <returns></returns>
        private bool GenerateSetupFile() 
        {
            // Builds setup.exe only when prerequisites exist. The first prerequisite's
            // configuration.xml is the base; component lists from the others are merged in, and a
            // final component opens the deployment manifest from the install link. The XML is
            // embedded into a copy of the setup template, which is signed when a real certificate
            // is set. Last, the prerequisite packages are copied beside it.
            if (_publishProperty.Prerequisites == null
                || _publishProperty.Prerequisites.Length == 0)
            {
                return true;
            }

            // The temporary configuration is written into the published folder under a name not
            // yet in use.
            String strTempConfigFile = GetTempFileName(_publishProperty.General.OutputPath + "published\\");

            String strConfigOriginalFile = PublishVariable.c_strBootStrapperPackageFolder + _publishProperty.Prerequisites[0].FolderName + "\\configuration.xml";
            XmlDocument xmlDocTmp = new XmlDocument();
            xmlDocTmp.Load(strConfigOriginalFile);
            XmlNode rootNode = xmlDocTmp.DocumentElement;
            if (rootNode == null)
                return false;
            // "configuration" is looked up as a child of the document element, and its
            // dialog_caption attribute must exist.
            XmlNode node1 = rootNode.SelectSingleNode("configuration");
            node1.Attributes["dialog_caption"].Value = _publishProperty.General.ProductName + " Installation";
            XmlNode componentsNode = rootNode.SelectSingleNode("configuration/components");

            if (_publishProperty.Prerequisites != null
                && _publishProperty.Prerequisites.Length > 1)
            {
                for (int i = 1; i < _publishProperty.Prerequisites.Length; i++)
                {
                    // Entries with an empty folder name are skipped here and when the packages are
                    // copied.
                    if (_publishProperty.Prerequisites[i].FolderName == "")
                        continue;
                    XmlDocument xmlDocTmp2 = new XmlDocument();
                    xmlDocTmp2.Load(PublishVariable.c_strBootStrapperPackageFolder + _publishProperty.Prerequisites[i].FolderName + "\\configuration.xml");
                    XmlNode rootNode2 = xmlDocTmp2.DocumentElement;
                    if (rootNode2 == null)
                        return false;
                    XmlNode componentsNode2 = rootNode2.SelectSingleNode("configuration/components");

                    // The other package's components are parsed under a temporary wrapper element,
                    // because InnerXml needs one parent. After saving, the wrapper tags are
                    // stripped from the text, leaving those components as direct children of the
                    // base components list.
                    XmlNode addedTagNode = xmlDocTmp.CreateNode(XmlNodeType.Element, "addedComponents", "");
                    addedTagNode.InnerXml = componentsNode2.InnerXml;
                    componentsNode.AppendChild(addedTagNode);
                }
            }

            // This component opens the deployment manifest and is appended after all prerequisite
            // components, so it comes last in the list.
            XmlElement root_sec_news = xmlDocTmp.CreateElement("component");
            root_sec_news.SetAttribute("os_filter_greater", "");
            root_sec_news.SetAttribute("os_filter_smaller", "");
            root_sec_news.SetAttribute("os_filter_lcid", "");
            root_sec_news.SetAttribute("type", "openfile");
            root_sec_news.SetAttribute("installcompletemessage", "");
            root_sec_news.SetAttribute("mustreboot", "False");
            root_sec_news.SetAttribute("description", _publishProperty.General.ProductName);
            root_sec_news.SetAttribute("note", "");
            root_sec_news.SetAttribute("file", _publishProperty.Publish.InstallLink + _strDeploymentManifestFileWithNoPath);
            componentsNode.AppendChild(root_sec_news);

            xmlDocTmp.Save(strTempConfigFile);

            try
            {
                String strContent = FileHelper.FileReadAllText(strTempConfigFile);
                String strContentTemp1 = strContent.Replace("<addedComponents>", "");
                String strContentTemp2 = strContentTemp1.Replace("</addedComponents>", "");
                // Package templates use a fixed sample base URL, which is replaced by the real
                // install link throughout the text.
                String strContentTemp3 = strContentTemp2.Replace("http://localhost/SampleApp/", _publishProperty.Publish.InstallLink);
                FileHelper.FileWriteAllText(strTempConfigFile, strContentTemp3);
            }
            catch (Exception ex)
            {
                PublishLogger.LogException(ex);
                PublishLogger.LogError(ResourceMessage.ID_ERROR_SAVEFILE + strTempConfigFile + "!");
                return false;
            }

            String strSetupFile = _publishProperty.General.OutputPath + "published\\";
            String strSetFileName = strSetupFile + "setup.exe";
            // The template is copied over any earlier setup.exe, and its attributes are reset to
            // Normal so a read-only template copy can be written to.
            FileHelper.FileCopy(PublishVariable.c_strSetupTemplateFile, strSetFileName, true);            
            FileHelper.FileSetAttributes(strSetFileName, FileAttributes.Normal);
            // The patched configuration is embedded into setup.exe as a resource named
            // RES_CONFIGURATION of type CUSTOM, language 0; the temp file is deleted after that.
            ResourceUpdate.UpdateResourceWithFile(strSetFileName, "RES_CONFIGURATION", "CUSTOM", 0x0, strTempConfigFile);
            FileHelper.FileDelete(strTempConfigFile);

            

            // setup.exe is signed with signtool only for a real certificate thumbprint, with a
            // timestamp request. With the "null" marker it stays unsigned.
            if (!_publishProperty.Publish.Certificate.Equals("null"))
            {
                bool ret = false;

                String strParameters = " sign /sha1 \""
                                            + _publishProperty.Publish.Certificate
                                            + "\" /t http://timestamp.verisign.com/scripts/timstamp.dll /v \"" + strSetFileName + "\"";
                ret = FileHelper.ProcessFile(" \"" + PublishVariable.v_strSignTool + "\"", strParameters, true, ResourceMessage.ID_ERROR_SIGNEXE);
                if (!ret) return false;
            }

            // Packages go into the published folder itself, not the version folder, next to
            // setup.exe.
            CopyPrerequisiteToPublishFolder(strSetupFile);
            return true;
        }

        /// <summary>
        /// Copy the prerequisites installation files to the publish folder
        /// </summary>
        private void CopyPrerequisiteToPublishFolder(String strDestFolder) 
        {
            // Each package folder is copied into SupportFiles under its last path segment. Files
            // ending in ".xml" (case-sensitive) are skipped, since the configuration is embedded
            // in setup.exe. bIsOverWrite decides whether existing files are replaced or kept.
            String strSupportFolder = strDestFolder + "SupportFiles\\";
            if (!FileHelper.DirectoryExists(strSupportFolder))
                FileHelper.DirectoryCreateDirectory(strSupportFolder);
            if (_publishProperty.Prerequisites != null)
            {
                for (int i = 0; i < _publishProperty.Prerequisites.Length; i++)
                {
                    String strPrerequisiteFolder = PublishVariable.c_strBootStrapperPackageFolder
                                                                + _publishProperty.Prerequisites[i].FolderName;
                    if (_publishProperty.Prerequisites[i].FolderName == "")
                        continue;
                    // Takes the part after the last backslash, e.g. "...\packages\dotnet" gives
                    // "dotnet".
                    String strOnlyFolderName = strPrerequisiteFolder.Substring(strPrerequisiteFolder.LastIndexOf("\\") + 1,
                                                                    strPrerequisiteFolder.Length - strPrerequisiteFolder.LastIndexOf("\\") - 1);
                    String strDestPFolder = strSupportFolder + strOnlyFolderName + "\\";
                    if (!FileHelper.DirectoryExists(strDestPFolder))
                        FileHelper.DirectoryCreateDirectory(strDestPFolder);

                    String[] allFile = FileHelper.DirectoryGetFiles(strPrerequisiteFolder);
                    String strOnlyFileName;
                    foreach (String strSourceFileName in allFile)
                    {
                        strOnlyFileName = Path.GetFileName(strSourceFileName);
                        if (strOnlyFileName.EndsWith(".xml"))
                            continue;
                        if (_publishProperty.Prerequisites[i].bIsOverWrite)
                        {
                            FileHelper.FileCopy(strSourceFileName, strDestPFolder + strOnlyFileName, true);
                        }
                        else //not overwrite
                        {
                            if(!FileHelper.FileExists(strDestPFolder + strOnlyFileName))
                                FileHelper.FileCopy(strSourceFileName, strDestPFolder + strOnlyFileName, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Get the temp file. Use a temp name for it. eg. tmp.xml, if exist, change to other names
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        private String GetTempFileName(String path)
        {
            // Tries "tmp.xml", then "tmp0.xml", "tmp1.xml", and so on, returning the first name
            // not present in the folder.
            String strTmp = "tmp";
            if (!path.EndsWith("\\"))
                path += "\\";

            String strPath = strTmp;
            int iTag = 0;
            while (FileHelper.FileExists((path + strPath + ".xml")))
            {
                strPath = strTmp + iTag.ToString();
                iTag++;
            }

            return (path + strPath + ".xml");
        }
        /// <summary>
        /// Generate the publish html page
        /// </summary>
        /// <returns></returns>
        private bool GeneratePublishHTMFile()
        {
            // Fills the page template by plain text replace of its placeholders and lists each
            // prerequisite description as an <LI> item. It writes the result into the published
            // folder under PublishPageName. It always returns true; read or write errors are
            // thrown to PrepareLocalFiles, which logs them.
            String strTmp = "";

            strTmp = FileHelper.FileReadAllText(PublishVariable.c_strPublishHTMTemplate);
            String strPrerequisites = "";
            if (_publishProperty.Prerequisites != null)
            {
                for (int i = 0; i < _publishProperty.Prerequisites.Length; i++)
                {
                    strPrerequisites += "<LI>" + _publishProperty.Prerequisites[i].Description + "</LI>";
                }
            }
            strTmp = strTmp.Replace("__ApplicationLink", _strDeploymentManifestFileWithNoPath);
            strTmp = strTmp.Replace("__CompanyName", _publishProperty.General.CompanyName);
            strTmp = strTmp.Replace("__ProductName", _publishProperty.General.ProductName);
            strTmp = strTmp.Replace("__PublishVersion", _publishProperty.Publish.PublishVersion.ToString());
            strTmp = strTmp.Replace("__PublishDescription", _publishProperty.Publish.PublishDescription);
            strTmp = strTmp.Replace("<!--Prerequisites-->", strPrerequisites);
            if (_publishProperty.Prerequisites != null
                && _publishProperty.Prerequisites.Length > 0)
            {
                // With prerequisites, the body's Initialize() onload call is removed from the page
                // text; without them the page keeps it.
                strTmp = strTmp.Replace("ONLOAD=\"Initialize()\"", "");
            }

            FileHelper.FileWriteAllText(_publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishPageName, strTmp);

            return true;
        }

        /// <summary>
        /// Edits the generated application manifest. It adds an icon description before the
        /// "application" node and makes sure the entry point names the published exe. It marks data
        /// resource files as application data, and for non-FullTrust it replaces the requested
        /// permission set. The file is saved only when something changed; save errors are logged
        /// and rethrown.
        /// </summary>
        private void AdjustAppManifest(String strXmlFileName)
        {
            String strValue1 = "";
            String strCommandLine = "";
            String strValue2 = "";
            String strValue3 = "";
            String strIconFileTmp = "<description iconFile=\"MyIconFile\" xmlns=\"urn:schemas-microsoft-com:asm.v1\" />";
            String strIconFileTmp2 = "<description asmv2:iconFile=\"MyIconFile\" xmlns=\"urn:schemas-microsoft-com:asm.v1\" />";

            int iEntryPointNodePos = 0;

            XmlDocument xmlDocTmp = new XmlDocument();
            xmlDocTmp.Load(strXmlFileName);
            Boolean isModified = false;
            XmlNode rootNode = xmlDocTmp.DocumentElement;
            if(rootNode == null)
                return;
            bool bIsEntryPointMatched = false;
            for (int i = 0; i < rootNode.ChildNodes.Count; i++)
            {
                // With an icon set, a description element with the iconFile attribute is inserted
                // before the "application" node.
                if (rootNode.ChildNodes[i].Name.Equals("application") && _appIcon.Trim() != "")
                {
                    // The attribute gets an asmv2 prefix but no namespace. Before saving, a text
                    // replace on the whole document swaps the serialized plain iconFile form for
                    // the asmv2:iconFile form.
                    XmlNode tmpNode = xmlDocTmp.CreateNode(XmlNodeType.Element, "description", "urn:schemas-microsoft-com:asm.v1");
                    XmlAttribute tmpAtti = xmlDocTmp.CreateAttribute("asmv2", "iconFile", "");
                    tmpAtti.Value = _appIcon;
                    tmpNode.Attributes.Append(tmpAtti);
                    rootNode.InsertBefore(tmpNode, rootNode.ChildNodes[i]);
                    // The insert moved the current node to index i+1, so the index is advanced to
                    // keep checking that same node below.
                    i++;
                    isModified = true;
                }

                // The entryPoint position and its first-attribute values are recorded so the entry
                // point can be rewritten after the scan.
                if (rootNode.ChildNodes[i].Name.Equals("entryPoint"))
                {
                    iEntryPointNodePos = i;
                    XmlNode entryPointNode = rootNode.ChildNodes[i];

                    foreach (XmlNode xmlNode1 in entryPointNode)
                    {
                        if (xmlNode1.Name.Equals("assemblyIdentity"))
                        {
                            strValue1 = xmlNode1.Attributes[0].Value;
                        }
                        else if (xmlNode1.Name.Equals("commandLine"))
                        {
                            strCommandLine = xmlNode1.Attributes[0].Value;
                        }
                    }
                }

                // strCommandLine keeps its value across passes. Once the entryPoint's command line
                // equals the exe name, the scan stops and no rewrite is needed.
                if (strCommandLine.Equals(_publishProperty.General.ExeFileName))
                {
                    bIsEntryPointMatched = true;
                    break;
                }
                else
                {
                    if (rootNode.ChildNodes[i].Name.Equals("dependency"))
                    {
                        XmlNode dependencyNode = rootNode.ChildNodes[i];
                        bool bIsMain = false;

                        foreach (XmlNode xmlNode1 in dependencyNode)
                        {
                            if (xmlNode1.Name.Equals("dependentAssembly"))
                            {
                                // Positional check: the dependentAssembly's third attribute must
                                // be named codebase and equal the exe name, which marks the exe's
                                // own dependency.
                                if (xmlNode1.Attributes.Count > 2 && xmlNode1.Attributes[2].Name.Equals("codebase") && xmlNode1.Attributes[2].Value.Equals(_publishProperty.General.ExeFileName))
                                {
                                    bIsMain = true;
                                    foreach (XmlNode xmlNode2 in xmlNode1)
                                    {
                                        if (xmlNode2.Name.Equals("assemblyIdentity"))
                                        {
                                            // The first two attributes of that assemblyIdentity
                                            // are copied into the entry point's assemblyIdentity,
                                            // by position.
                                            strValue2 = xmlNode2.Attributes[0].Value;
                                            strValue3 = xmlNode2.Attributes[1].Value;
                                            break;
                                        }
                                    }
                                }

                                if (bIsMain)
                                {
                                    break;
                                }
                            }
                        }
                        if (bIsMain)
                        {
                            break;
                        }
                    }
                }
            }

            // No matching command line was found, so the entry point's identity and command line
            // are pointed at the exe found among the dependencies.
            if (!bIsEntryPointMatched)
            {
                XmlNode entryNode = rootNode.ChildNodes[iEntryPointNodePos];

                for (int i = 0; i < entryNode.ChildNodes.Count; i++)
                {
                    if (entryNode.ChildNodes[i].Name.Equals("assemblyIdentity"))
                    {
                        entryNode.ChildNodes[i].Attributes[0].Value = strValue2;
                        entryNode.ChildNodes[i].Attributes[1].Value = strValue3;
                    }
                    else if (entryNode.ChildNodes[i].Name.Equals("commandLine"))
                    {
                        entryNode.ChildNodes[i].Attributes[0].Value = _publishProperty.General.ExeFileName;
                    }
                }
                isModified = true;
            }

            // A file node whose name matches a resource marked Data, ignoring case, gets
            // writeableType="applicationData". The manifest's file name is compared with the
            // resource's relative name.
            if (_publishProperty.ResourceFiles != null)
            {
                for (int i = 0; i < rootNode.ChildNodes.Count; i++)
                {
                    if (rootNode.ChildNodes[i].Name.Equals("file", StringComparison.CurrentCultureIgnoreCase))
                    {
                        XmlNode tmpNode = rootNode.ChildNodes[i];
                        String strTmp = tmpNode.Attributes["name"].Value;
                        foreach (PublishFileType fileType in _publishProperty.ResourceFiles)
                        {
                            if (fileType.Status == (int)PublishStatus.Data
                                && strTmp.Equals(fileType.FileName, StringComparison.CurrentCultureIgnoreCase))
                            {
                                isModified = true;
                                XmlNode tmpNode2 = xmlDocTmp.CreateNode(XmlNodeType.Attribute, "writeableType", null);
                                tmpNode2.Value = "applicationData";
                                tmpNode.Attributes.SetNamedItem(tmpNode2);
                                break;
                            }
                        }
                    }
                }
            }
            // Any non-FullTrust choice, including Custom, replaces the inner XML of the node three
            // first-child levels under trustInfo with the custom permission text.
            if (_publishProperty.Security.SecurityTypeID != (int)Security.FullTrust)
            {
                isModified = true;
                for (int i = 0; i < rootNode.ChildNodes.Count; i++)
                {
                    if (rootNode.ChildNodes[i].Name.Equals("trustInfo", StringComparison.CurrentCultureIgnoreCase))
                    {
                        XmlNode tmpNode = rootNode.ChildNodes[i].FirstChild.FirstChild.FirstChild;
                        tmpNode.InnerXml = getPermissionStr();
                    }
                }
            }

            if (isModified)
            {
                try
                {
                    // The icon text replace works on the serialized document, so it only matches
                    // when the inserted description serializes exactly as the template string with
                    // the icon name filled in.
                    if (_appIcon.Trim() != "")
                    {
                        strIconFileTmp = strIconFileTmp.Replace("MyIconFile", _appIcon);
                        strIconFileTmp2 = strIconFileTmp2.Replace("MyIconFile", _appIcon);
                        xmlDocTmp.InnerXml = xmlDocTmp.InnerXml.Replace(strIconFileTmp, strIconFileTmp2);
                    }
                    xmlDocTmp.Save(strXmlFileName);
                }
                catch{
                    PublishLogger.LogError(ResourceMessage.ID_ERROR_SAVEFILE + strXmlFileName + "!");
                    throw;
                }
            }
        }
        /// <summary>
        /// Joins the custom permissions into one XML text. A SecurityPermission entry is parsed
        /// from its detail XML and written back with ToString, giving its XML form. Every other
        /// entry's detail is added as raw text. An empty array gives "".
        /// </summary>
        private String getPermissionStr()
        {
            String strRet = "";
            int iCount = _publishProperty.Security.CustomPermissions.GetLength(0);
            if (iCount > 0)
            {
                for (int iTag = 0; iTag < iCount; iTag++)
                {
                    if (_publishProperty.Security.CustomPermissions[iTag].PermissionName.Equals("SecurityPermission", StringComparison.CurrentCultureIgnoreCase))
                    {
                        SecurityPermission fileIOPermission = new SecurityPermission(PermissionState.None);
                        SecurityElement ele1 = SecurityElement.FromString(_publishProperty.Security.CustomPermissions[iTag].PermissionDetail);
                        fileIOPermission.FromXml(ele1);
                        strRet = strRet + fileIOPermission.ToString();
                    }
                    else
                    {
                        strRet += _publishProperty.Security.CustomPermissions[iTag].PermissionDetail;
                    }
                }
            }
            return strRet;
        }
        

        /// <summary>
        /// Adjust deployment manifest
        /// </summary>
        /// <param name="strXmlFileName"></param>
        private void AdjustDeployManifest(String strXmlFileName)
        {
            // Edits the generated deployment manifest. It sets the identity name to the deployment
            // file name, sets the publisher, turns mapFileExtensions on, and rewrites the update
            // rule from UpdateMode. The loop stops after the first deployment node, so later root
            // children are not visited. Save errors are logged and rethrown.
            XmlDocument xmlDocTmp = new XmlDocument();
            xmlDocTmp.Load(strXmlFileName);
            XmlNode xmlRootTmpNode = xmlDocTmp.DocumentElement;
            
            if(xmlRootTmpNode == null)
                return;

            XmlNode xmlNodeTmp;

            for (int i = 0; i < xmlRootTmpNode.ChildNodes.Count; i++)
            {
                if (xmlRootTmpNode.ChildNodes[i].Name.Equals("assemblyIdentity", StringComparison.CurrentCultureIgnoreCase))
                {
                    xmlNodeTmp = xmlRootTmpNode.ChildNodes[i];
                    for (int iTag = 0; iTag < xmlNodeTmp.Attributes.Count; iTag++)
                    {
                        if (xmlNodeTmp.Attributes[iTag].Name.Equals("name", StringComparison.CurrentCultureIgnoreCase))
                        {
                            // The name attribute is matched case-insensitively, and every matching
                            // attribute gets the deployment manifest file name.
                            xmlNodeTmp.Attributes[iTag].Value = _strDeploymentManifestFileWithNoPath;
                        }
                    }
                }
                else if (xmlRootTmpNode.ChildNodes[i].Name.Equals("description"))
                {
                    xmlNodeTmp = xmlRootTmpNode.ChildNodes[i];
                    for (int iTag = 0; iTag < xmlNodeTmp.Attributes.Count; iTag++)
                    {
                        // Only an attribute serialized exactly as "asmv2:publisher" is updated;
                        // with no such attribute the publisher is left as generated.
                        if (xmlNodeTmp.Attributes[iTag].Name == "asmv2:publisher")
                        {
                            xmlNodeTmp.Attributes[iTag].Value = _publishProperty.General.CompanyName;
                        }
                    }
                }
                else if (xmlRootTmpNode.ChildNodes[i].Name.Equals("deployment"))
                {
                    XmlNode deployNode = xmlRootTmpNode.ChildNodes[i];
                    Boolean flagAttr = false;
                    for (int iTag = 0; iTag < deployNode.Attributes.Count - 1; iTag++)
                    {
                        if (deployNode.Attributes[iTag].Name == "mapFileExtensions")
                        {
                            deployNode.Attributes[iTag].Value = "true";
                            flagAttr = true;
                            break;
                        }
                    }
                    // The attribute is added when the scan did not find it, so the manifest always
                    // states that payload files carry the ".deploy" suffix.
                    if (!flagAttr)
                    {
                        XmlAttribute myTmpAtt = xmlDocTmp.CreateAttribute("mapFileExtensions");
                        myTmpAtt.Value = "true";
                        deployNode.Attributes.Append(myTmpAtt);
                    }

                    for (int iTag = 0; iTag < deployNode.ChildNodes.Count; iTag++)
                    {
                        if (deployNode.ChildNodes[iTag].Name.Equals("subscription"))
                        {
                            XmlNode subscriptionNode = deployNode.ChildNodes[iTag];
                            for (int iTag2 = 0; iTag2 < subscriptionNode.ChildNodes.Count; iTag2++)
                            {
                                if (subscriptionNode.ChildNodes[iTag2].Name.Equals("update"))
                                {
                                    XmlNode updateNode = subscriptionNode.ChildNodes[iTag2];
                                    // RemoveAll clears the update node's attributes and children
                                    // before one new rule is added.
                                    updateNode.RemoveAll();
                                    // Before-startup mode checks on every launch. After-startup
                                    // mode sets an expiration: maximumAge 0 hours when updating
                                    // every time, otherwise the chosen count and unit. Any other
                                    // mode gets maximumAge 0 days.
                                    if (_publishProperty.Update.UpdateMode == (int)UpdateStrategyMode.BeforeAppStartup)
                                    {
                                        XmlElement tmpNode;
                                        tmpNode = xmlDocTmp.CreateElement("beforeApplicationStartup");
                                        updateNode.AppendChild(tmpNode);
                                    }
                                    else if (_publishProperty.Update.UpdateMode == (int)UpdateStrategyMode.AfterAppStartup)
                                    {
                                        XmlElement tmpNode;

                                        tmpNode = xmlDocTmp.CreateElement("expiration");
                                        if (_publishProperty.Update.UpdateEverytime)
                                        {
                                            tmpNode.SetAttribute("maximumAge", "0");
                                            tmpNode.SetAttribute("unit", "hours");
                                        }
                                        else
                                        {
                                            tmpNode.SetAttribute("maximumAge", _publishProperty.Update.UpdateFrequencyCount.ToString());
                                            tmpNode.SetAttribute("unit", _publishProperty.Update.UpdateFrequencyUnit);
                                        }
                                        updateNode.AppendChild(tmpNode);
                                    }
                                    else
                                    {
                                        XmlElement tmpNode;

                                        tmpNode = xmlDocTmp.CreateElement("expiration");
                                        tmpNode.SetAttribute("maximumAge", "0");
                                        tmpNode.SetAttribute("unit", "days");
                                        updateNode.AppendChild(tmpNode);
                                    }
                                    break;
                                }
                            }
                            break;
                        }
                    }
                    break;
                }
            }

            try
            {
                xmlDocTmp.Save(strXmlFileName);
            }
            catch
            {
                PublishLogger.LogError(ResourceMessage.ID_ERROR_SAVEFILE + strXmlFileName + "!");
                throw;
            }
            // Elements created without a namespace serialize with xmlns="" inside the manifest's
            // default namespace; removing that text puts them back in the default namespace.
            String strContent = FileHelper.FileReadAllText(strXmlFileName);
            String strContentTemp1 = strContent.Replace("xmlns=\"\"", "");
            FileHelper.FileWriteAllText(strXmlFileName, strContentTemp1);
        }

        /// <summary>
        /// Rename each file with a ".deploy" suffix, except the application manifest
        /// </summary>
        private void AddDeploySuffixToFiles()
        {
            // Every file under the version folder, including subfolders, gets ".deploy" appended,
            // e.g. "app.exe" becomes "app.exe.deploy". The .iu.manifest file is matched ignoring
            // case and keeps its name. The deployment manifest sits in the published folder, so it
            // is not touched.
            String strDestFolder = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString() + "\\";
            String strIuManifest = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString() 
                                                        + "\\" + _publishProperty.General.ExeFileName + ".iu.manifest";
            String[] allFiles = FileHelper.DirectoryGetFiles(strDestFolder, "*.*", SearchOption.AllDirectories);
            String strFileName = "";
            foreach (String strFile in allFiles)
            {
                if (String.Compare(strFile, strIuManifest, true) != 0)
                {
                    strFileName = Path.GetFileName(strFile);
                    // RenameFile takes only the new file name and keeps the file in its folder.
                    Microsoft.VisualBasic.FileIO.FileSystem.RenameFile(strFile, strFileName + ".deploy");
                }
            }
        }

        /// <summary>
        /// When FolderType rejects a path (returns 0), it is treated as relative to PBTargetFolder,
        /// with a backslash added if needed. Example: "out\" with target "C:\proj" becomes
        /// "C:\proj\out\". Otherwise the value returned is the path as FolderType may have
        /// rewritten it.
        /// </summary>
        private String GetWholePath(String path)
        {
            String wholePath = "";

            if (PublishVariable.FolderType(ref path) == 0)
            {
                if(_publishProperty.General.PBTargetFolder.EndsWith("\\"))
                    wholePath = _publishProperty.General.PBTargetFolder + path;
                else
                    wholePath = _publishProperty.General.PBTargetFolder + "\\" + path;
            }
            else
            {
                wholePath = path;
            }

            return wholePath;
        }

        /// <summary>
        /// Same rule as GetWholePath, with one difference: the result starts as the text passed in.
        /// An accepted file path is returned unchanged even if FolderType rewrote its by-ref copy.
        /// </summary>
        private String GetWholePathFile(String file)
        {
            String wholePath = file;
            if (PublishVariable.FolderType(ref file) == 0)
            {
                if (_publishProperty.General.PBTargetFolder.EndsWith("\\"))
                    wholePath = _publishProperty.General.PBTargetFolder + file;
                else
                    wholePath = _publishProperty.General.PBTargetFolder + "\\" + file;
            }

            return wholePath;
        }

        /// <summary>
        /// Convert the relative path to the whole path
        /// </summary>
        private void SetWholePath()
        {
            // OutputPath is resolved first; its normalized form is also stored in a static field.
            _publishProperty.General.OutputPath = GetWholePath(_publishProperty.General.OutputPath);
            _publishProperty.Publish.ValidPublishLocation = GetWholePath(_publishProperty.Publish.ValidPublishLocation);
            PublishVariable.v_strOutputPath = PublishVariable.normalizeFolderPath(_publishProperty.General.OutputPath);

            // Notifier image paths are resolved even when default images are chosen; they are used
            // only when a custom image is set.
            _publishProperty.Notify.BackgroundFileName = GetWholePathFile(_publishProperty.Notify.BackgroundFileName);
            _publishProperty.Notify.IconFileName = GetWholePathFile(_publishProperty.Notify.IconFileName);

            //PBLibraryFIles, Win32LibraryFiles, ReferenceAssemblyFiles
            if (_publishProperty.PBLibraryFiles != null)
            {
                // Library and assembly lists are resolved in place, skipping null or empty
                // entries. Resource files stay relative, because CopyRelatedFiles combines them
                // with PBTargetFolder itself.
                for (int i = 0; i < _publishProperty.PBLibraryFiles.Length; i++)
                {
                    if (_publishProperty.PBLibraryFiles[i] != "" && _publishProperty.PBLibraryFiles[i] != null)
                    {
                        _publishProperty.PBLibraryFiles[i] = GetWholePathFile(_publishProperty.PBLibraryFiles[i]);
                    }
                }
            }
            if (_publishProperty.Win32LibraryFiles != null)
            {
                for (int i = 0; i < _publishProperty.Win32LibraryFiles.Length; i++)
                {
                    if (_publishProperty.Win32LibraryFiles[i] != "" && _publishProperty.Win32LibraryFiles[i] != null)
                    {
                        _publishProperty.Win32LibraryFiles[i] = GetWholePathFile(_publishProperty.Win32LibraryFiles[i]);
                    }
                }
            }
            if (_publishProperty.ReferenceAssemblyFiles != null)
            {
                for (int i = 0; i < _publishProperty.ReferenceAssemblyFiles.Length; i++)
                {
                    if (_publishProperty.ReferenceAssemblyFiles[i] != "" && _publishProperty.ReferenceAssemblyFiles[i] != null)
                    {
                        _publishProperty.ReferenceAssemblyFiles[i] = GetWholePathFile(_publishProperty.ReferenceAssemblyFiles[i]);
                    }
                }
            }
        }
    }
}
