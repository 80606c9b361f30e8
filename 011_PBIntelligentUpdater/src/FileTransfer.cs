/*
 * Publishes a built output folder to a disk folder, a network share, an FTP server or an IIS web
 * site. TransferFiles drives the run: it validates the configured paths, classifies and normalizes
 * the publish location, and resolves a destination folder. It then copies through a batch-file
 * copy or through FtpClient, and can open the publish page afterwards. For web locations it
 * generates temporary VBScript and batch files in the output folder, runs them locally or on the
 * server through WMI, and reads their results back from a temporary XML file. The fields
 * strDestFolder and myFtp carry state between these steps, so the methods must run in the order
 * TransferFiles uses.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Xml;

namespace PBIntelligentUpdater
{
	/// <summary>
	/// One instance handles one publish run for the PublishProperty given to its constructor. The
	/// private methods share that object and the fields below rather than passing values to each
	/// other.
	/// </summary>
	public class FileTransfer
	{
		#region variables declaration
		/// <summary>
		/// Set by FtpLogon and then used by FtpMakeDir and UploadFileByFtp; it stays null on the
		/// disk, share and web paths.
		/// </summary>
		private FtpClient myFtp;
		/// <summary>
		/// Destination folder resolved by GetDestFolder and read by UploadFileByFileShare, which
		/// appends the version and SupportFiles names straight onto it, so it must end in a
		/// separator.
		/// </summary>
		private string strDestFolder;
		private string strIISServiceID = "1";
		/// <summary>
		/// Read throughout, and partly rewritten in place because FolderType and
		/// PublishVariable.FolderType receive its strings by ref.
		/// </summary>
		private PublishProperty _publishProperty;
		/// <summary>
		/// The numeric values match the codes FolderType returns; callers cast the members to int
		/// to compare.
		/// </summary>
		internal enum PathType
		{
			INVALID = 0,
				DISK = 1,
				SHAREFOLDER = 2,
				FTP = 3,
				HTTP = 4
		}
		#endregion

		#region Constructor and public functions
		public FileTransfer(PublishProperty property)
		{
			_publishProperty = property; 
		}

		/// <summary>
		/// Returns false at the first failing step and true otherwise; the failing step is
		/// responsible for any logging.
		/// </summary>
		public bool TransferFiles()
		{
			if(!CheckAndInitVariables())
				return false;

			//Get publish folder type
			int nPublishFolderType = FolderType(ref _publishProperty.Publish.ValidPublishLocation);

			// FolderType has just lowercased ValidPublishLocation and appended a trailing
			// separator through its ref parameter, and GetDestFolder and the upload methods rely
			// on that normalized form.
			if(!GetDestFolder(nPublishFolderType))
				return false;

			// HTTP shares the file-share path because GetDestFolder turns a web URL into a
			// physical folder or an administrative share path. A type matching no case skips the
			// upload, and the method still goes on to the publish page and returns true.
			switch(nPublishFolderType)
			{
				case (int)PathType.DISK:
				case (int)PathType.SHAREFOLDER:
                case (int)PathType.HTTP:
					if(!UploadFileByFileShare())
						return false;
					break;
				case (int)PathType.FTP:
					if(!UploadFileByFtp())
						return false;
					break;
			}

			// The page is opened only after the upload step has succeeded.
			if(_publishProperty.Publish.OpenPublishPage)
				OpenPublishPage();

			return true;

		}
		#endregion

		#region Private functions

		/// <summary>
		/// The publish location, output path and install link are checked through
		/// PublishVariable.FolderType, which may also rewrite each string via ref. The install link
		/// is required only when a link mode other than NoLink is chosen. Anonymous FTP logins get
		/// the user name anonymous here, so FtpLogon can pass UserName as it stands.
		/// </summary>
		private bool CheckAndInitVariables()
		{

			//check PublishLocation
			if (PublishVariable.FolderType(ref _publishProperty.Publish.ValidPublishLocation) == (int)PathType.INVALID)
			{
				PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_INVALID_PUBLISHLOCATION);
				return false;
			}
				
			//check OutPutPath
			if (PublishVariable.FolderType(ref _publishProperty.General.OutputPath) == (int)PathType.INVALID)
			{
				PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_INVALID_OUTPUTFOLDER);
				return false;
			}

			//check InstallLink
			if (PublishVariable.FolderType(ref _publishProperty.Publish.InstallLink) == (int)PathType.INVALID
				&& _publishProperty.Publish.InstallLocationMode != InstallLocationModeType.NoLink)
			{
				PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_INVALID_INSTALLLINK);
				return false;
			}

			if (_publishProperty.Publish.PublishFtpSite.Anonymous)
				_publishProperty.Publish.PublishFtpSite.UserName = "anonymous";

			return true;
		}

		//================================================================
		//Function: GetDestFolder
		//Purpose: Combine strPublishFolder and strRelativeFolder field together to get
		//		   a whole strPublishFolder
		//Parameters:
		//		None
		//Return value:
		//		true if success
		//		false if faild
		//================================================================
		private bool GetDestFolder(int nPublishFolderType)
		{
			string strMachineName;
			int nRet;
			string strTemp;
            string strPort = String.Empty;
			string strServer;
			string[] str;
			IPAddress dnsIP;

			// Only DISK, HTTP and SHAREFOLDER set or check anything. FTP leaves strDestFolder
			// unset because UploadFileByFtp works from ValidPublishLocation directly, and any
			// other value falls through to true.
			switch (nPublishFolderType)
			{
				case (int)PathType.DISK:	//Disk folder
				{
					strDestFolder = _publishProperty.Publish.ValidPublishLocation;
					break;
				}
				case (int)PathType.HTTP:		//Web folder
				{
					//http://localhost/folder/folder/xxxx
					if(_publishProperty.Publish.ValidPublishLocation.ToLower().StartsWith("https:"))
						strDestFolder = _publishProperty.Publish.ValidPublishLocation.Substring(8,_publishProperty.Publish.ValidPublishLocation.Length - 8);
					else
						strDestFolder = _publishProperty.Publish.ValidPublishLocation.Substring(7,_publishProperty.Publish.ValidPublishLocation.Length - 7);

					//get localhost filed
					strMachineName = strDestFolder.Substring(0,strDestFolder.IndexOf('/'));
					// strServer keeps the host together with any port, so the folder substring
					// below skips exactly that many characters plus the slash.
					strServer = strMachineName;

					//get WEB server and port
					if(strMachineName.Contains(":"))
					{
						str = strMachineName.Split(':');
						if(str.GetLength(0) >= 2)
						{
							// machinename and port
							strMachineName = str[0];
							// A host without a colon leaves strPort empty, and
							// GetIISVirtualDirFolder then uses 80.
							strPort = str[1];
						}
					}

					//get folder field
					strDestFolder = strDestFolder.Substring(strDestFolder.IndexOf('/') + 1,strDestFolder.Length - strServer.Length - 1);
					// Backslashes are needed because this folder is passed to the generated
					// scripts as the app name and appended to a Windows physical path there.
					strDestFolder = strDestFolder.Replace('/','\\');
					if(strDestFolder.EndsWith("\\"))
						strDestFolder = strDestFolder.Substring(0,strDestFolder.Length - 1);

					// The local host name and its first resolved address are collected to decide
					// whether the target server is this machine.
					strTemp = Dns.GetHostName();
					string ip = Dns.GetHostEntry(strTemp).AddressList[0].ToString();

					try
					{
						// Resolving the target doubles as a reachability check; a name that does
						// not resolve ends the publish with a connect-server error.
						dnsIP = Dns.GetHostEntry(strMachineName).AddressList[0];
					}
					catch(Exception e)
					{
						PublishLogger.LogException(e);
						PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_ERROR_CONNECTSERVER);
						return false;
					}

					try
					{
						nRet = 0;
						// The server counts as local when it is named localhost, matches this
						// machine's host name ignoring case, resolves to the loopback address, or
						// resolves to the same first address as this machine. strDestFolder is
						// passed both as the app name, read by value first, and as the ref that
						// receives the physical folder.
						if (strMachineName.ToLower() == "localhost" || 
							strMachineName.ToLower() == strTemp.ToLower() ||
							dnsIP.ToString() == "127.0.0.1" || 
							dnsIP.ToString() == ip) 
						{
							nRet = GetIISVirtualDirFolder(Dns.GetHostName(),strPort, strDestFolder, false, ref strDestFolder);
						}
						else
						{
							strTemp = "";
							// Remote calls use the resolved address rather than the name. They
							// collect the result in strTemp, which is cleared first so it no
							// longer holds the host name.
							nRet = GetIISVirtualDirFolder(dnsIP.ToString(),strPort, strDestFolder, true, ref strTemp);

							// The returned path is in the server's own drive form and is rewritten
							// as an administrative share. For D:\web\app the result is two
							// backslashes, the resolved address, \D$\ and then web\app: the drive
							// letter is kept and the first three characters are dropped.
							if (nRet >= 0)
								strDestFolder="\\\\"+dnsIP+"\\"+strTemp.Substring(0,1)+"$\\"+strTemp.Substring(3,strTemp.Length-3);

						}

						// Any negative code from GetIISVirtualDirFolder, -1 from the
						// system-information step or -2 from the virtual-directory step, is
						// reported as the same web-server-path error.
						if (nRet < 0) 
						{
							PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_ERROR_GETWEBSERVERPATH);
							return false;
						}
					}
					catch (Exception e)
					{
						PublishLogger.LogException(e);
						PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_ERROR_GETWEBSERVERPATH);
						return false;
					}

					// The trailing backslash lets UploadFileByFileShare append the version folder
					// name directly.
					if(!strDestFolder.EndsWith("\\"))
						strDestFolder+="\\";

					break;
				}
				// The share path is used unchanged as the destination; it already ends in a
				// backslash from FolderType.
				case (int)PathType.SHAREFOLDER:
				{
					// \\sharefolder
					strDestFolder = _publishProperty.Publish.ValidPublishLocation;

					//get Machine Name
					strTemp = _publishProperty.Publish.ValidPublishLocation.Substring(2,_publishProperty.Publish.ValidPublishLocation.Length - 2);
					// Example: \\srv\pub\ becomes srv\pub\ once the leading pair of backslashes is
					// removed, and the machine name is srv, the text up to the next backslash. The
					// DNS lookup below only confirms that this name resolves.
					strMachineName = strTemp.Substring(0,strTemp.IndexOf('\\'));

					try
					{
						dnsIP = Dns.GetHostEntry(strMachineName).AddressList[0];
					}
					catch (Exception e)
					{
						PublishLogger.LogException(e);
						PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_ERROR_CONNECTSERVER);
						return false;
					}
					break;
				}
			}

			return true;
		}

		//================================================================
		//Function: UploadFileByFileShare
		//Purpose: Using cmd.exe file Call xcopy.exe to upload all file to 
		//		   remote machine file share folder
		//Parameters:
		//		None
		//Return value:
		//		true if success
		//		false if faild
		//================================================================

		private bool UploadFileByFileShare()
		{
			// The root destination and a subfolder named after PublishVersion are created before
			// copying, and any exception here is logged as a create-folder error.
			try 
			{
				//Create folder if it is not exists.
				if (!Directory.Exists(strDestFolder))
					Directory.CreateDirectory(strDestFolder);

				//Create version folder
				if (!Directory.Exists(strDestFolder + _publishProperty.Publish.PublishVersion.ToString()))
					Directory.CreateDirectory(strDestFolder + _publishProperty.Publish.PublishVersion.ToString());
			}
			catch (Exception e) 
			{
				PublishLogger.LogException(e);
				PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_ERROR_CREATEFOLDERINSERVER);
				return false;
			}

			//Upload files
			string strSourceCFFile;
			string strDestCFFile;
			string strSourceVerFiles;
			string strDestVerFiles;
			string strSourceSupportFiles;
			string strDestSupportFiles;

			//upload default file(CF folder and .html file)
			strSourceCFFile = _publishProperty.General.OutputPath + "published\\" + "*";
			// Three source and destination pairs are built under OutputPath\published: its
			// top-level contents go to the root, the version folder to the matching subfolder, and
			// SupportFiles to its own subfolder. OutputPath is concatenated directly, so it must
			// end with a backslash.
			strDestCFFile = strDestFolder;

			//upload file in version folder (version folder)
			strSourceVerFiles = _publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString() +"\\"  + "*";
			strDestVerFiles = strDestFolder + _publishProperty.Publish.PublishVersion.ToString() + "\\";

			//upload supportfile
			strSourceSupportFiles = _publishProperty.General.OutputPath + "published\\" + "SupportFiles\\" + "*";
			strDestSupportFiles = strDestFolder + "SupportFiles\\";

			//Construct param of bathc file
			string parameter;
			// The same six quoted paths are passed either way; only the last argument changes,
			// becoming true when Prerequisites is non-empty.
			if (_publishProperty.Prerequisites != null && _publishProperty.Prerequisites.Length != 0)
			{
				parameter = " \"" + strSourceCFFile +
					"\" \"" + strDestCFFile +
					"\" \"" + strSourceVerFiles +
					"\" \"" + strDestVerFiles +
					"\" \"" + strSourceSupportFiles +
					"\" \"" + strDestSupportFiles + 
					"\" true";
			}
			else
			{
				parameter = " \"" + strSourceCFFile +
					"\" \"" + strDestCFFile +
					"\" \"" + strSourceVerFiles +
					"\" \"" + strDestVerFiles +
					"\" \"" + strSourceSupportFiles +
					"\" \"" + strDestSupportFiles + 
					"\" false";
			}

			// FileHelper.ProcessFile runs the batch file with these arguments and is given the
			// copy error message to report; its result is passed straight back.
			bool bResult = FileHelper.ProcessFile(PublishVariable.c_strXCopyFileBat,parameter,false,res.ResourceMessage.ID_ERROR_COPYFILETOSERVER);
			if(bResult == false)
				return false;

			return true;
		}

		//================================================================
		//Function: UploadFileByFtp
		//Purpose: Using FtpClass to upload all file to
		//		   remote machine ftp folder
		//Parameters:
		//		None
		//Return value:
		//		true if success
		//		false if faild
		//================================================================
		private bool UploadFileByFtp()
		{

			// Exceptions from FtpLogon are logged with their own message rather than a resource
			// string.
			try
			{
				FtpLogon(_publishProperty.Publish.ValidPublishLocation);
			}
			catch(Exception e)
			{
				PublishLogger.LogException(e);
				PublishLogger.LogError(e.Message);
				return false;
			}
			// FtpMakeDir starts at the FTP root and ends by changing into the last segment, so the
			// upload that follows lands in the publish folder.
			if(!FtpMakeDir(_publishProperty.Publish.ValidPublishLocation))
			{
				PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_ERROR_CREATEFOLDERINSERVER);
				return false;
			}

			try
			{
				//Upload Cutten file	
				myFtp.UploadDirectory(_publishProperty.General.OutputPath + "published\\",false);

				// Each subfolder is created and entered before its upload, and the version folder
				// has the PublishVersion name both locally and on the server.
				if(!FtpMakeDir(_publishProperty.Publish.ValidPublishLocation + _publishProperty.Publish.PublishVersion.ToString() + "/" ))
					return false;
				myFtp.UploadDirectory(_publishProperty.General.OutputPath + "published\\" + _publishProperty.Publish.PublishVersion.ToString(),true);

				// FTP uploads SupportFiles only when there are prerequisites, whereas the
				// file-share path always passes the SupportFiles paths and signals the choice with
				// its flag.
				if(_publishProperty.Prerequisites != null && _publishProperty.Prerequisites.Length != 0)
				{
					//Upload Support file
					if(!FtpMakeDir(_publishProperty.Publish.ValidPublishLocation + "SupportFiles/" ))
						return false;
					myFtp.UploadDirectory(_publishProperty.General.OutputPath + "published\\SupportFiles" ,true);
				}
			
				myFtp.Close();
			}
			catch(Exception e)
			{
				PublishLogger.LogException(e);
				PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_ERROR_UPLOADFIILE);
				return false;
			}
			return true;
		}

		//================================================================
		//Function: OpenPublishPage
		//Purpose: Open publish page address of IE
		//Parameters:
		//		None
		//================================================================
		private void OpenPublishPage()
		{
			// The URL is the install link followed directly by the page name with no separator
			// added, so the install link needs its own trailing slash. The browser starts only if
			// FileHelper.validateInstallLink accepts the combined URL.
			string strPublishPage = _publishProperty.Publish.InstallLink + _publishProperty.Publish.PublishPageName;
			
			if(FileHelper.validateInstallLink(strPublishPage))
				Process.Start("IExplore.exe",strPublishPage);
			else
				PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_INVALID_INSTALLLINK);
			
		}

		//================================================================
		//Function: FolderType
		//Purpose: Judge folder type
		//Parameters:
		//		strfolder : folder path
		//Return value:
		//		0: invalid
		//		1: disk
		//		2: share folder
		//		3: ftp server
		//		4: http server
		//================================================================
		
		private int FolderType(ref string strfolder)
		{
			strfolder = strfolder.ToLower();
			if(strfolder.Length >= 3)
			{
				// A leading letter covers both drive letters and the ftp and http schemes, so the
				// drive colon is tested first.
				if(strfolder[0] >= 'a' && strfolder[0] <= 'z')
				{
					if(strfolder[1] == ':')
					{
						//disk
						if(strfolder[strfolder.Length - 1] != '\\')
						{
							strfolder = strfolder + @"\";
						}
						return (int)PathType.DISK;
					}
					else if(strfolder.Length >= 6)
					{
						if(strfolder.Substring(0,6) == "ftp://")
						{
							//ftp server
							if(strfolder[strfolder.Length - 1] != '/')
							{
								strfolder = strfolder + "/";
							}
							return (int)PathType.FTP;
						}
						else if(strfolder.Substring(0,7) == "http://")
						{
							//http server
							if(strfolder[strfolder.Length - 1] != '/')
							{
								strfolder = strfolder + "/";
							}
							return (int)PathType.HTTP;
						}
						else if(strfolder.Substring(0,8) == "https://")
						{
							//https server
							if(strfolder[strfolder.Length - 1] != '/')
							{
								strfolder = strfolder + "/";
							}
							return (int)PathType.HTTP;
						}
					}
				}
				else if(strfolder[0] == '/')
				{
					//disk of this system (rooted at '/')
					if(strfolder[strfolder.Length - 1] != '/')
					{
						strfolder = strfolder + "/";
					}
					return (int)PathType.DISK;
				}
				else if(strfolder.Substring(0,2) == "\\\\")
				{
					//network path
					if(strfolder[strfolder.Length-1] != '\\')
					{
						strfolder = strfolder + "\\";
					}
					return (int)PathType.SHAREFOLDER;
				}
			}

			// Reached when no branch above matched, so the caller gets INVALID.
			return (int)PathType.INVALID;
		}

		
		/// <summary>
		/// Get virtual dir folder according to port and app name
		/// </summary>
		/// <param name="strMachineName">The machine name of IIS server</param>
		/// <param name="strPort">The port of IIS server</param>
		/// <param name="strAppName">The app name of IIS server virtual folder</param>
		/// <param name="bRemote">If the IIS server is remote</param>
		/// <param name="strVirtualDirFolder">The virtual dir folder return</param>
		/// <returns>0:success;-1:get system information failed,-2:create virtual dir failed</returns>
		private int GetIISVirtualDirFolder(string strMachineName, string strPort, string strAppName, bool bRemote, ref string strVirtualDirFolder)
		{
			// The method runs two generated-script steps in order. GetTargetSysInfo reads the
			// server's OS and IIS versions and IIS paths, and CreateVirtualDir uses them to make
			// the folder under the site bound to the port. A negative result from the first step
			// maps to -1 and from the second to -2.
			int iOSMajorVersion = 0;
			int iIISMajorVersion = 0;
			string strWWWRootPath = "";
			string strWWWInstallPath = "";
			int ret = 0;
			bool bCreateWebApp = false;

			// A web application is registered only when the publish location and the install link
			// are the same URL, ignoring case. ValidPublishLocation is already lowercased and
			// slash-terminated by FolderType, so the install link must match that form apart from
			// case.
			if(_publishProperty.Publish.ValidPublishLocation.ToLower() == _publishProperty.Publish.InstallLink.ToLower())
				bCreateWebApp = true;

			//if url is http://localhost/xx, then the default port should be 80
			if (strPort == "")
				strPort = "80";

			ret = GetTargetSysInfo(strMachineName, ref iOSMajorVersion, ref iIISMajorVersion, ref strWWWRootPath, ref strWWWInstallPath);

			if (ret < 0)
				return -1;

			ret = CreateVirtualDir(strMachineName, bRemote, iIISMajorVersion, bCreateWebApp, strWWWRootPath, strWWWInstallPath, strPort, strAppName, ref strVirtualDirFolder);
			if (ret < 0)
				return -2;
			return 0;
		}

		/// <summary>
		/// Get the OS Major version, iis major version, iis WWWRootPath and strWWWInstallPath of machine 
		/// </summary>
		/// <param name="strMachineName"></param>
		/// <param name="iOSMajorVersion"></param>
		/// <param name="iIISMajorVersion"></param>
		/// <param name="strWWWRootPath"></param>
		/// <param name="strWWWInstallPath"></param>
		/// <returns>0:Success;-1:failed;-10:run file failed</returns>
		private int GetTargetSysInfo(string strMachineName, ref int iOSMajorVersion, ref int iIISMajorVersion, ref string strWWWRootPath, ref string strWWWInstallPath)
		{
			// Writes a VBScript and a batch file into the output folder, runs the batch, and reads
			// what the script saved into a temporary XML file. All three file names come from
			// PBTargetName, so runs for the same target in one output folder reuse the same files.
			// Returns -10 when the batch path fails validation or any step throws, -1 when the
			// script reports a failed connection, and 0 otherwise.
			FileStream fs = null;
			StreamWriter sw = null;

			string strBatFile= "pbiu_temp_publish_" + _publishProperty.General.PBTargetName + ".bat";//this prj always installed on local machine
			string strVbsFile = "pbiu_temp_publish_" + _publishProperty.General.PBTargetName + ".vbs";
			string strXmlFile = "pbiu_temp_publish_" + _publishProperty.General.PBTargetName + ".xml";//to store the result returned
			
			strBatFile = _publishProperty.General.OutputPath + strBatFile;
			strVbsFile = _publishProperty.General.OutputPath + strVbsFile;
			strXmlFile = _publishProperty.General.OutputPath + strXmlFile;

			XmlDocument xmldoc;
			Process p = new Process();

			if(!FileHelper.validateOutputFile(strBatFile))
			{
				PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_INVALID_OUTPUTFOLDER);
				PublishLogger.LogInformation(strBatFile);
				return -10;
			}
			p.StartInfo.FileName = strBatFile;
			p.StartInfo.UseShellExecute = false;
			// The batch runs without a visible console, and WaitForExit below makes the whole call
			// synchronous.
			p.StartInfo.CreateNoWindow = true;

			try
			{
			//fill vbs file, which is used to perform remote call.
				fs = File.Open(strVbsFile,FileMode.Create,FileAccess.Write);
				sw = new StreamWriter(fs);

				sw.WriteLine("dim targetname");
				sw.WriteLine("dim resultfilename");
				sw.WriteLine("targetname = wscript.arguments(0)");
				sw.WriteLine("resultfilename = wscript.arguments(1)");
				// The script runs with error resumption, so a failed WMI or registry call does not
				// stop it. The XML starts with result -1 and is switched to 0 only in the branch
				// where the WMI connection succeeded.
				sw.WriteLine("on error resume next");
				sw.WriteLine("OSMajorVersion=0");
				sw.WriteLine("IISMajorVersion=0");
				sw.WriteLine("IISWWWRoot=\"\"");
				sw.WriteLine("IISInstallPath=\"\"");
				sw.WriteLine("Set xml = CreateObject(\"Msxml2.DOMDocument.3.0\")");
				sw.WriteLine("xml.LoadXML(\"<GetSysInfo><result>-1</result><OSMajorVersion/><IISMajorVersion/><IISWWWRoot/><IISInstallPath/></GetSysInfo>\")");
				
				sw.WriteLine("Set locator = CreateObject(\"WbemScripting.SWbemLocator\")");
				sw.WriteLine("Set service = locator.ConnectServer(targetname,\"root\\cimv2\")");
				sw.WriteLine("if err.number then");
				sw.WriteLine("  Set objNode =xml.SelectSingleNode(\"GetSysInfo/result\")");
				sw.WriteLine("  objNode.Text=\"-1\"");
				sw.WriteLine("else");

				sw.WriteLine("\t Set proc = service.Get(\"Win32_operatingsystem\")");
				sw.WriteLine("\t for each ps in proc.instances_");
				// Only the first character of the version string is kept, so the OS major version
				// is always a single character.
				sw.WriteLine("\t\tOSMajorVersion = Mid(ps.version,1,1)");
				sw.WriteLine("\t next");

				sw.WriteLine("\t Set service1 = locator.ConnectServer(targetname,\"root\\default\")");
				sw.WriteLine("\t Set proc1 = service1.Get(\"StdRegProv\")" );
				// The three registry reads are chained, and IISMajorVersion is reset to 0 when any
				// of them fails. A server without those keys therefore reports version 0 with
				// result 0.
				sw.WriteLine("\t RootKey = &H80000002");
				
				sw.WriteLine("\t ret =proc1.GetDWordValue(RootKey,\"SOFTWARE\\Microsoft\\InetStp\", \"MajorVersion\", IISMajorVersion)" );
				sw.WriteLine("\t if ret<>0 then" );
				sw.WriteLine("\t\tIISMajorVersion = 0" );
				sw.WriteLine("\t else " );
				sw.WriteLine("\t\tret =proc1.GetStringValue(RootKey,\"SOFTWARE\\Microsoft\\InetStp\", \"PathWWWRoot\", IISWWWRoot)" );
				sw.WriteLine("\t\tif ret<>0 then" );
				sw.WriteLine("\t\t\tIISMajorVersion = 0" );
				sw.WriteLine("\t\t\tIISWWWRoot = \"\"" );
				sw.WriteLine("\t\telse" );
				sw.WriteLine("\t\t\tret = proc1.GetStringValue(RootKey,\"SOFTWARE\\Microsoft\\InetStp\", \"InstallPath\",IISInstallPath)" );
				sw.WriteLine("\t\t\tif ret<>0 then" );
				sw.WriteLine("\t\t\t\tIISMajorVersion = 0" );
				sw.WriteLine("\t\t\t\tIISInstallPath = \"\"" );
				sw.WriteLine("\t\t\tend if" );
				sw.WriteLine("\t\tend if " );
				sw.WriteLine("\t end if" );

				sw.WriteLine("  Set objNode =xml.SelectSingleNode(\"GetSysInfo/result\")" );
				sw.WriteLine("  objNode.Text=\"0\"" );

				sw.WriteLine("  Set objNode =xml.SelectSingleNode(\"GetSysInfo/OSMajorVersion\")" );
				sw.WriteLine("  objNode.Text=OSMajorVersion" );

				sw.WriteLine("  Set objNode =xml.SelectSingleNode(\"GetSysInfo/IISMajorVersion\")" );
				sw.WriteLine("  objNode.Text=IISMajorVersion" );

				sw.WriteLine("  Set objNode =xml.SelectSingleNode(\"GetSysInfo/IISWWWRoot\")" );
				sw.WriteLine("  objNode.Text=IISWWWRoot" );

				sw.WriteLine("  Set objNode =xml.SelectSingleNode(\"GetSysInfo/IISInstallPath\")" );
				sw.WriteLine("  objNode.Text=IISInstallPath" );

				sw.WriteLine("end if");
				sw.WriteLine("xml.save resultfilename");

				sw.Flush();
				fs.Close();

				//fill bat file,which is used by app to call vbs file
				fs = File.Open(strBatFile,FileMode.Create,FileAccess.Write);
				sw = new StreamWriter(fs);

				// The batch starts the .vbs by its path with the machine name and XML path as the
				// script's two arguments, then deletes the script and itself.
				sw.WriteLine("\"{0:s}\" \"{1:s}\" \"{2:s}\"" , strVbsFile, strMachineName, strXmlFile);
				sw.WriteLine("del \"" + strVbsFile + "\"");
				sw.WriteLine("del \"" + strBatFile + "\"");
				
				sw.Flush();
				fs.Close();

				// The XML is read only after the batch process has exited, and it is deleted right
				// after loading.
				p.Start();
				p.WaitForExit();

				//read the result from temp xml file
				xmldoc = new XmlDocument();
				xmldoc.Load(strXmlFile);
				File.Delete(strXmlFile);

				// A missing node or non-numeric version text makes the lookups or int.Parse throw,
				// which ends in the catch and returns -10.
				if (xmldoc.SelectSingleNode("GetSysInfo/result").InnerText == "-1")
					return -1;

				iOSMajorVersion = int.Parse(xmldoc.SelectSingleNode("GetSysInfo/OSMajorVersion").InnerText);
				iIISMajorVersion = int.Parse(xmldoc.SelectSingleNode("GetSysInfo/IISMajorVersion").InnerText);
				strWWWRootPath = xmldoc.SelectSingleNode("GetSysInfo/IISWWWRoot").InnerText;
				strWWWInstallPath = xmldoc.SelectSingleNode("GetSysInfo/IISInstallPath").InnerText;
			}
			catch (Exception e)
			{
				PublishLogger.LogException(e);
				return -10;
			}

			return 0;
		}

		
		/// <summary>
		/// Create a virtual dir according to port and app name by the IIS machine
		/// </summary>
		/// <param name="strMachineName">The machine name of IIS server</param>
		/// <param name="bRemote">If the IIS server is remote</param>
		/// <param name="iTargetIISMajorVersion">The IIS server Major version</param>
		/// <param name="strTargetWWWInstallPath">The IIS server WWW install path</param>
		/// <param name="strTargetWWWRootPath">The IIS server WWW root path</param>
		/// <param name="strPort">The port of IIS server</param>
		/// <param name="strAppName">The app name of virtual dir</param>
		/// <param name="strVirtualDirFolder">The virtual dir folder return</param>
		/// <returns>0:success;-1:run file failed;-2:no web site according to port;-3:no web app;-10:run file failed</returns>
		private int CreateVirtualDir(string strMachineName, bool bRemote, int iTargetIISMajorVersion, bool bCreateWebApp, string strTargetWWWRootPath, string strTargetWWWInstallPath, string strPort, string strAppName, ref string strVirtualDirFolder)
		{
			FileStream fs = null;
			StreamWriter sw = null;

			string strBatFile= "pbiu_temp_publish_" + _publishProperty.General.PBTargetName + ".bat";
			string strVbsFile = "pbiu_temp_publish_" + _publishProperty.General.PBTargetName + ".vbs";
			string strXmlFile = "pbiu_temp_publish_" + _publishProperty.General.PBTargetName + ".xml";

			XmlDocument xmldoc;
			Process p = new Process();

			if(!FileHelper.validateOutputFile(_publishProperty.General.OutputPath + strBatFile))
			{
				PublishLogger.LogError(PBIntelligentUpdater.res.ResourceMessage.ID_INVALID_OUTPUTFOLDER);
				PublishLogger.LogInformation(_publishProperty.General.OutputPath + strBatFile);
				return -10;
			}
			p.StartInfo.FileName = _publishProperty.General.OutputPath + strBatFile;
			p.StartInfo.UseShellExecute = false;
			p.StartInfo.CreateNoWindow = true;

			try
			{
				// For a remote server the scripts must run on that machine. They are written
				// locally under r-prefixed names, copied to the web root through its
				// administrative share, and started there through WMI. The XML result is then
				// copied back into the output folder, so the common read below works for both
				// branches.
				if (bRemote)
				{
					//1.If local machine is not publish machine,
					//	it should create a temp bat in order to copy file before using wmi call
					string strLocalBatFile = "rpbiu_temp_publish_" + _publishProperty.General.PBTargetName + ".bat";
					string strVirDir_FileShare;
					string strLocal_FileShare;
					string strLocalVbsFile = "rpbiu_temp_publish_" + _publishProperty.General.PBTargetName + ".vbs"; ;

					//1.1Construct the file share "\\IISServer\C$\InetPub\wwwroot".
					strVirDir_FileShare = @"\\" + strMachineName + @"\" + strTargetWWWRootPath.Substring(0,1) + "$" + strTargetWWWRootPath.Substring(2);

					//1.2Construct local file share  "\\LocalPublishMachine\Local_Output"
					strLocal_FileShare = _publishProperty.General.OutputPath;
					// The output folder without its trailing backslash is the xcopy destination
					// for the returned XML.
					if(strLocal_FileShare.EndsWith(@"\"))
						strLocal_FileShare = strLocal_FileShare.Substring(0,strLocal_FileShare.Length - 1);


					//1.3 Construct file path:local machine
					strBatFile = _publishProperty.General.OutputPath + strBatFile;
					strVbsFile = _publishProperty.General.OutputPath + strVbsFile;


					//2.Fill vbs,bat,xml temp file on IISServer
					if(iTargetIISMajorVersion >= 7)
						WriteFilesToCreateVDirOnIIS7(strLocalBatFile, strLocalVbsFile, bRemote, bCreateWebApp, strPort, strTargetWWWRootPath, strTargetWWWInstallPath, strAppName, strXmlFile);
					else
						WriteFilesToCreateVDir(strLocalBatFile, strLocalVbsFile, bRemote, bCreateWebApp, strMachineName, strPort, strTargetWWWRootPath, strAppName, strXmlFile);

					//3.1 Fill temp vbs file, which is used to perform remote call
					//    by local machine in order to create vdir on IIS server.
					//3.2 !!!This temp vbs file is temporary,create it on local machine and should
					//    be delete at the end of temp batch file.
					fs = File.Open(strVbsFile,FileMode.Create,FileAccess.Write);
					sw = new StreamWriter(fs);

					// This script only runs locally. It starts the remote batch through
					// Win32_Process.Create and, if that succeeds, checks every 500 ms until that
					// process has ended or the file named by its third argument exists.
					sw.WriteLine("Dim locator ");
					sw.WriteLine("Dim service ");
					sw.WriteLine("Dim proc ");
					sw.WriteLine("Dim fso ");
					sw.WriteLine("targetname = wscript.arguments(0)");
					sw.WriteLine("batchfilename = wscript.arguments(1)");
					sw.WriteLine("filespec = wscript.arguments(2)");
					sw.WriteLine("Set locator = CreateObject(\"WbemScripting.SWbemLocator\") ");
					sw.WriteLine("Set service = locator.ConnectServer(targetname,\"root\\cimv2\") ");
					sw.WriteLine("Set proc = service.Get(\"Win32_Process\") ");
					sw.WriteLine("result = proc.Create(batchfilename, Null, Null, intProcessId)");
					sw.WriteLine("if result = 0 then");
					sw.WriteLine("\tSet fso = CreateObject(\"Scripting.FileSystemObject\") ");
					sw.WriteLine("\tcount = 0 " );
					sw.WriteLine("\tDo " );
					sw.WriteLine("\t\tcount =count + 1 " );
					sw.WriteLine("\t\twscript.Sleep 500 " );
					sw.WriteLine("\tLoop Until (service.ExecQuery(\"Select * from Win32_Process Where ProcessId=\" & intProcessId).Count = 0 or fso.FileExists(filespec)) " );
					sw.WriteLine("end if");


					sw.Flush();
					fs.Close();

					//4.Fill bat file,which is used by app to call temp vbs file
					//fill structured bat file
					fs = File.Open(strBatFile,FileMode.Create,FileAccess.Write);
					sw = new StreamWriter(fs);

					//copy the temp files to IIS server
					sw.WriteLine("xcopy /H /D /Y \"" + _publishProperty.General.OutputPath + strLocalVbsFile + "\" \"" + strVirDir_FileShare + "\" ");
					sw.WriteLine("xcopy /H /D /Y \"" + _publishProperty.General.OutputPath + strLocalBatFile + "\" \"" + strVirDir_FileShare + "\" ");

					//call the temp vbs
					sw.WriteLine("\"{0:s}\" {1:s} \"{2:s}\\{3:s}\" \"{4:s}\\{5:s}\" ",strVbsFile,strMachineName,strTargetWWWRootPath,strLocalBatFile,strVirDir_FileShare,strXmlFile);

					//delete the temp files in local machine
					sw.WriteLine("del \"" + _publishProperty.General.OutputPath + strLocalBatFile + "\" ");
					sw.WriteLine("del \"" + _publishProperty.General.OutputPath + strLocalVbsFile + "\" ");
					sw.WriteLine("del \"" + strVbsFile + "\" ");

					//5.Get xml file on IIS server by local bat file
					sw.WriteLine("xcopy /H /D /Y \"" + strVirDir_FileShare + @"\" + strXmlFile +"\" \"" + strLocal_FileShare + "\" ");
					sw.WriteLine("del \"" + strVirDir_FileShare + @"\" + strXmlFile +"\" ");

					//6.delete the temp files in local machin
					sw.WriteLine("del \"" + strBatFile + "\" ");

					sw.Flush();
					fs.Close();
				}
				else
				{
					if(iTargetIISMajorVersion >= 7)
						WriteFilesToCreateVDirOnIIS7(strBatFile,strVbsFile,bRemote,bCreateWebApp,strPort,strTargetWWWRootPath,strTargetWWWInstallPath,strAppName,strXmlFile);
					else
						WriteFilesToCreateVDir(strBatFile,strVbsFile,bRemote,bCreateWebApp,strMachineName, strPort,strTargetWWWRootPath,strAppName,strXmlFile);
				}

				// p was set up before the branch to run OutputPath plus the bare batch name, which
				// is the same file the remote branch wrote under its full path.
				p.Start();
				p.WaitForExit();

				//read the result from temp xml file
				xmldoc = new XmlDocument();
				xmldoc.Load(_publishProperty.General.OutputPath + strXmlFile);
				File.Delete(_publishProperty.General.OutputPath + strXmlFile);

				// Any negative result from the script becomes -1 here: -1 by default, -2 when no
				// site uses the port, or -3 when the site object cannot be opened. Otherwise the
				// WebVDIRPath node supplies the physical folder.
				if(int.Parse(xmldoc.SelectSingleNode("GetVDIRInfo/result").InnerText) < 0) 
					return -1;
                
				strVirtualDirFolder = xmldoc.SelectSingleNode("GetVDIRInfo/WebVDIRPath").InnerText;
			}
			catch (Exception e)
			{
				PublishLogger.LogException(e);
				return -10;
			}
            
			return 0;
		}

		/// <summary>
		/// Create bat file and vbs file to create virtual dir in IIS7
		/// </summary>
		/// <param name="strBatFile">Bat file path</param>
		/// <param name="strVbsFile">Vbs file path</param>
		/// <param name="bRemote">If the IIS server is remote</param>
		/// <param name="bCreateWebApp">If create a webapp besides create a web dir</param>
		/// <param name="strPort">The port of IIS server</param>
		/// <param name="strTargetWWWRootPath">The IIS server WWW root path</param>
		/// <param name="strTargetWWWInstallPath">The IIS server WWW install path</param>
		/// <param name="strAppName">The app name of virtual dir</param>
		/// <param name="strXmlFile">The xml file path</param>
		private void WriteFilesToCreateVDirOnIIS7(string strBatFile, string strVbsFile, bool bRemote, bool bCreateWebApp, string strPort, string strTargetWWWRootPath, string strTargetWWWInstallPath, string strAppName, string strXmlFile)
		{
			// Both files are always written under OutputPath. The paths embedded in the batch are
			// those same local paths, or the web-root paths when bRemote is true, because the
			// caller will have copied the files there.
			FileStream fs = null;
			StreamWriter sw = null;

			string strBatFilePath;
			string strVbsFilePath;
			string strXmlFilePath;
			if(bRemote)
			{
				strBatFilePath = strTargetWWWRootPath + "\\" + strBatFile;
				strVbsFilePath = strTargetWWWRootPath + "\\" + strVbsFile;
				strXmlFilePath = strTargetWWWRootPath + "\\" + strXmlFile;
			}
			else
			{
				strBatFilePath = _publishProperty.General.OutputPath + strBatFile;
				strVbsFilePath = _publishProperty.General.OutputPath + strVbsFile;
				strXmlFilePath = _publishProperty.General.OutputPath + strXmlFile;
			}

			//**************Write Temp cscript File(usd by bat file)****************
			fs = File.Open(_publishProperty.General.OutputPath + strVbsFile,FileMode.Create,FileAccess.Write);
			sw = new StreamWriter(fs);
			sw.WriteLine("dim targetport");
			sw.WriteLine("dim resultfilename");
			sw.WriteLine("dim fso");
			sw.WriteLine("dim MyFile");
			sw.WriteLine("dim tempfile");
			sw.WriteLine("dim haswebsite");
			sw.WriteLine("dim websiteno");
			sw.WriteLine("dim websiteroot");
			sw.WriteLine("haswebsite = 0");
			sw.WriteLine("sysdrive = \"\"");
			// The script takes the port, the XML result path and a flag that is 1 when appcmd
			// failed. With the flag set it skips all parsing and saves the XML with result -1.
			sw.WriteLine("targetport = wscript.arguments(0)");
			sw.WriteLine("resultfilename = wscript.arguments(1)");
			sw.WriteLine("listerror = wscript.arguments(2)");
			sw.WriteLine("on error resume next");
			
			//Xml file in order to save result
			sw.WriteLine("Set xml = CreateObject(\"Msxml2.DOMDocument.3.0\")");
			sw.WriteLine("xml.LoadXML(\"<GetVDIRInfo><result>-1</result><WebSiteNO/><WebSiteRoot/><WebVDIRPath/></GetVDIRInfo>\")");

			sw.WriteLine("if (listerror <> 1) then ");
			sw.WriteLine("    Set fso = CreateObject(\"Scripting.FileSystemObject\") ");
			// The .tmp file holds the echoed system drive followed by the appcmd site
			// configuration. When the first site tag is not at position 1, the first two
			// characters of the file are taken as the system drive, for example C:.
			sw.WriteLine("    Set tempfile = fso.OpenTextFile(resultfilename + \".tmp\", 1, false) ");
			sw.WriteLine("    alltext = tempfile.ReadAll ");
			sw.WriteLine("    flag = 1 ");
			sw.WriteLine("    flag = InStr(flag, alltext, \"<site name=\") ");
			sw.WriteLine("\t   if flag > 1 then");
			sw.WriteLine("\t\t   sysdrive = Mid(alltext, 1, 2) ");
			sw.WriteLine("\t   end if");
			// For each site tag the loop reads the quoted name, the id, the port between the first
			// two colons of the binding (*:80: gives 80), and the physicalPath of the root
			// application. Each search starts after the previous match.
			sw.WriteLine("    while flag > 0 ");
			//site name
			sw.WriteLine("        flag1 = InStr(flag, alltext, \"\"\"\") ");
			sw.WriteLine("        flag2 = InStr(flag1+1, alltext, \"\"\"\") ");
			sw.WriteLine("        sitename = Mid(alltext, flag1+1, flag2-flag1-1) ");
			//site id
			sw.WriteLine("        flag1 = InStr(flag2+1, alltext, \"id=\"\"\") ");
			sw.WriteLine("        flag2 = InStr(flag1+4, alltext, \"\"\"\") ");
			sw.WriteLine("        siteid = Mid(alltext, flag1+4, flag2 - flag1 - 4) ");
			//port
			sw.WriteLine("        flag1 = Instr(flag2+1, alltext, \"bindingInformation=\"\"\") ");
			sw.WriteLine("        flag1 = Instr(flag1+1, alltext, \":\") ");
			sw.WriteLine("        flag2 = Instr(flag1+1, alltext, \":\") ");
			sw.WriteLine("        port  = Mid(alltext, flag1+1, flag2 - flag1 - 1) ");
			//physical path
			sw.WriteLine("        flag1 = Instr(flag2+1, alltext, \"application path=\"\"/\"\"\") ");
			sw.WriteLine("        flag1 = Instr(flag1+1, alltext, \"physicalPath=\") ");
			sw.WriteLine("        flag1 = Instr(flag1+1, alltext, \"\"\"\") ");
			sw.WriteLine("        flag2 = Instr(flag1+1, alltext, \"\"\"\") ");
			sw.WriteLine("        path  = Mid(alltext, flag1+1, flag2 - flag1 -1) ");

			// Ports are compared as text. When several sites match, the last one wins because the
			// name and root are overwritten on each match.
			sw.WriteLine("        if targetport = port then ");
			sw.WriteLine("            if (haswebsite = 0) then ");
			sw.WriteLine("                haswebsite = 1 ");
			sw.WriteLine("            end if ");

			//system drive
			sw.WriteLine("\t\t       if Instr(1, path, \"%SystemDrive%\") > 0 then ");
			sw.WriteLine("\t\t\t       path = sysdrive + Mid(path, 1 + Len(\"%SystemDrive%\"))");
			sw.WriteLine("\t\t       end if ");

			sw.WriteLine("            websiteno = sitename");
			sw.WriteLine("            websiteroot = path");
			sw.WriteLine("        end if ");
			sw.WriteLine("        flag = InStr(flag+1, alltext, \"<site name=\") ");
			sw.WriteLine("    Wend");
			sw.WriteLine("    tempfile.Close ");
			sw.WriteLine("    fso.DeleteFile resultfilename + \".tmp\", true ");

			sw.WriteLine("    if (haswebsite = 0) then ");
			sw.WriteLine("        Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/result\")");
			sw.WriteLine("        objNode.Text=\"-2\"");
			sw.WriteLine("    else ");
			// The application folder is the site root plus strAppName, inserted as literal text by
			// the C# code. The script writes a helper batch that creates the folder if missing,
			// deletes itself, and runs hidden while the script waits for it.
			sw.WriteLine("        vdirpath = websiteroot + \"\\" + strAppName + "\"");
			sw.WriteLine("\t       Set WshShell = CreateObject(\"WScript.Shell\") ");
			sw.WriteLine("\t       Set MyFile = fso.CreateTextFile(resultfilename + \".bat\", True) ");
			sw.WriteLine("        cmdline = \"if not exist \"\"\" + vdirpath + \"\"\" mkdir \"\"\" + vdirpath + \"\"\"\"");
			sw.WriteLine("        MyFile.WriteLine(cmdline) ");

			// The appcmd line goes into the helper batch only when bCreateWebApp is true; it
			// registers the folder as an application at /strAppName of the matched site.
			if(bCreateWebApp)
			{
				sw.WriteLine("        cmdline = \"" + strTargetWWWInstallPath + "\\appcmd add app /site.name:\"\"\" + websiteno + \"\"\"  /path:\"\"/" + strAppName + "\"\" /physicalPath:\"\"\" + vdirpath + \"\"\"\"");
				sw.WriteLine("        MyFile.WriteLine(cmdline) ");
			}
			sw.WriteLine("        cmdline = \"del \"\"\" + resultfilename+ \".bat\"\"\"");
			sw.WriteLine("        MyFile.WriteLine(cmdline) ");
			sw.WriteLine("        MyFile.Close ");
			sw.WriteLine("        retcode = WshShell.run(\"\"\"\" + resultfilename + \".bat\"\"\", 0, true) ");

			sw.WriteLine("        Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/result\")");
			sw.WriteLine("        objNode.Text=\"0\"");
			sw.WriteLine("        Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/WebSiteNO\")");
			sw.WriteLine("        objNode.Text=websiteno");
			sw.WriteLine("        Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/WebSiteRoot\")");
			sw.WriteLine("        objNode.Text=websiteroot");
			sw.WriteLine("        Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/WebVDIRPath\")");
			sw.WriteLine("        objNode.Text=vdirpath");
			sw.WriteLine("    end if ");
			sw.WriteLine("end if");
			sw.WriteLine("xml.save resultfilename");


			sw.Flush();
			fs.Close();


			//***********Write Bat File(Call cscript file)
			fs = File.Open(_publishProperty.General.OutputPath + strBatFile,FileMode.Create,FileAccess.Write);
			sw = new StreamWriter(fs);

			// The batch writes %systemdrive% and then the appcmd site list into the .tmp file. The
			// errorlevel after appcmd decides whether the script is told to skip parsing, and the
			// script and batch are deleted afterwards.
			sw.WriteLine("echo %systemdrive% >\"" + strXmlFilePath + ".tmp\" ");
			sw.WriteLine(strTargetWWWInstallPath + "\\appcmd list sites /config >>\"" + strXmlFilePath + ".tmp\" ");
			//execute cscript file
			sw.WriteLine("@if errorlevel 1 (\"{0:s}\" {1:s} \"{2:s}\" 1) else (\"{0:s}\" {1:s} \"{2:s}\" 0) ",strVbsFilePath, strPort, strXmlFilePath);
			sw.WriteLine("del \"" + strVbsFilePath + "\" ");
			sw.WriteLine("del \"" + strBatFilePath + "\" ");

			sw.Flush();
			fs.Close();
		}

		/// <summary>
		/// Create bat file and vbs file to create virtual dir in IIS other than IIS7
		/// </summary>
		/// <param name="strBatFile">Bat file path</param>
		/// <param name="strVbsFile">Vbs file path</param>
		/// <param name="bRemote">If the IIS server is remote</param>
		/// <param name="bCreateWebApp">If create a webapp besides create a web dir</param>
		/// <param name="strPort">The port of IIS server</param>
		/// <param name="strTargetWWWRootPath">The IIS server WWW root path</param>
		/// <param name="strAppName">The app name of virtual dir</param>
		/// <param name="strXmlFile">The xml file path</param>
		private void WriteFilesToCreateVDir(string strBatFile, string strVbsFile, bool bRemote, bool bCreateWebApp, string strMachineName, string strPort, string strTargetWWWRootPath, string strAppName, string strXmlFile)
		{
			FileStream fs = null;
			StreamWriter sw = null;

			string strBatFilePath;
			string strVbsFilePath;
			string strXmlFilePath;
			if(bRemote)
			{
				strBatFilePath = strTargetWWWRootPath + "\\" + strBatFile;
				strVbsFilePath = strTargetWWWRootPath + "\\" + strVbsFile;
				strXmlFilePath = strTargetWWWRootPath + "\\" + strXmlFile;
			}
			else
			{
				strBatFilePath = _publishProperty.General.OutputPath + strBatFile;
				strVbsFilePath = _publishProperty.General.OutputPath + strVbsFile;
				strXmlFilePath = _publishProperty.General.OutputPath + strXmlFile;
			}

			//**************Write Temp cscript File(usd by bat file)****************
			fs = File.Open(_publishProperty.General.OutputPath + strVbsFile,FileMode.Create,FileAccess.Write);
			sw = new StreamWriter(fs);
			sw.WriteLine("dim binding");
			sw.WriteLine("dim port");
			sw.WriteLine("dim targetport");
			sw.WriteLine("dim resultfilename");
			sw.WriteLine("dim fso");
			sw.WriteLine("dim MyFile");
			sw.WriteLine("dim websiteno");
			sw.WriteLine("dim websiteroot");
			sw.WriteLine("dim iisobj");
			sw.WriteLine("dim machinename");
			sw.WriteLine("dim haswebsite");
			sw.WriteLine("haswebsite = 0");
			// The port is wrapped in colons, so 80 becomes :80: and is searched for within the
			// first server binding, matching only that exact port field.
			sw.WriteLine("targetport = \":\" & wscript.arguments(0) & \":\"");
			sw.WriteLine("resultfilename = wscript.arguments(1)");
			sw.WriteLine("machinename = wscript.arguments(2)");
			sw.WriteLine("on error resume next");
			//Xml file in order to save result
			sw.WriteLine("Set xml = CreateObject(\"Msxml2.DOMDocument.3.0\")");
			sw.WriteLine("xml.LoadXML(\"<GetVDIRInfo><result>-1</result><WebSiteNO/><WebSiteRoot/><WebVDIRPath/></GetVDIRInfo>\")");
			//find website by port
			sw.WriteLine("Set IISOBJ = GetObject(\"IIS://\" & machinename & \"/w3svc\") ");
			sw.WriteLine("if (IsNull(IISOBJ) or IsEmpty(IISOBJ)) then");
			sw.WriteLine("else");
			// Only IIsWebServer children are checked, only their first binding is examined, and
			// the last matching site wins.
			sw.WriteLine("     for each WebSite in IISOBJ ");
			sw.WriteLine("         if (WebSite.Class = \"IIsWebServer\") then ");
			sw.WriteLine("             binding = WebSite.ServerBindings");
			sw.WriteLine("             port = binding(0)");
			sw.WriteLine("             if (InStr(port,targetport) >= 1) then ");
			sw.WriteLine("\t\t\t\t\tif (haswebsite = 0) then ");
			sw.WriteLine("\t\t\t\t\t\thaswebsite = 1 ");
			sw.WriteLine("\t\t\t\t\tend if ");
			sw.WriteLine("                 websiteno = WebSite.name ");
			sw.WriteLine("                 websiteroot = ReturnPath(WebSite.name) ");
			sw.WriteLine("             end if\t");
			sw.WriteLine("         end if ");
			sw.WriteLine("     Next ");
			sw.WriteLine("     if (haswebsite = 0) then ");
			sw.WriteLine("         Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/result\")");
			sw.WriteLine("         objNode.Text=\"-2\"");
			sw.WriteLine("     else ");
			// The folder is the site's root path from ReturnPath plus strAppName, created by a
			// self-deleting helper batch as in the IIS 7 script. The result is set to 0 before the
			// optional virtual-directory step below.
			sw.WriteLine("        vdirpath = websiteroot + \"\\" + strAppName + "\"");
			sw.WriteLine("\t       Set WshShell = CreateObject(\"WScript.Shell\") ");
			sw.WriteLine("        Set fso = CreateObject(\"Scripting.FileSystemObject\") ");
			sw.WriteLine("\t       Set MyFile = fso.CreateTextFile(resultfilename + \".bat\", True) ");
			sw.WriteLine("        cmdline = \"if not exist \"\"\" + vdirpath + \"\"\" mkdir \"\"\" + vdirpath + \"\"\"\"");
			sw.WriteLine("        MyFile.WriteLine(cmdline) ");
			sw.WriteLine("        cmdline = \"del \"\"\" + resultfilename+ \".bat\"\"\"");
			sw.WriteLine("        MyFile.WriteLine(cmdline) ");
			sw.WriteLine("        MyFile.Close ");
			sw.WriteLine("        retcode = WshShell.run(\"\"\"\" + resultfilename + \".bat\"\"\", 0, true) ");
			sw.WriteLine("        Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/result\")");
			sw.WriteLine("        objNode.Text=\"0\"");
			sw.WriteLine("        Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/WebSiteNO\")");
			sw.WriteLine("        objNode.Text=websiteno");
			sw.WriteLine("        Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/WebSiteRoot\")");
			sw.WriteLine("        objNode.Text=websiteroot");
			sw.WriteLine("        Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/WebVDIRPath\")");
			sw.WriteLine("        objNode.Text=vdirpath");
			//Create new vdir if bCreateWebApp is true
			if(bCreateWebApp)
			{
				// With bCreateWebApp the script opens the matched site, then gets or creates the
				// IIsWebVirtualDir named strAppName under Root. It sets read access and flags,
				// calls AppCreate False and saves with SetInfo; -3 replaces the earlier 0 when the
				// site object cannot be opened.
				sw.WriteLine("    set webSite = GetObject(\"IIS://\" & machinename & \"/w3svc/\" & websiteno)");
				sw.WriteLine("    if IsObject(webSite)=False then");
				sw.WriteLine("        Set objNode =xml.SelectSingleNode(\"GetVDIRInfo/result\")");
				sw.WriteLine("        objNode.Text=\"-3\"");
				sw.WriteLine("    else");
				sw.WriteLine("        set vRoot = webSite.GetObject(\"IIsWebVirtualDir\",\"Root\")");
				sw.WriteLine("        Err.Number = 0");
				sw.WriteLine("        Set vBaseDir = GetObject(vRoot.ADsPath & \"/" + strAppName + "\")");
				sw.WriteLine("        if Err.Number <> 0 then");
				sw.WriteLine("\t           Err.Number = 0");
				sw.WriteLine("\t           Set vBaseDir = vRoot.Create(\"IIsWebVirtualDir\", \"" + strAppName + "\")");
				sw.WriteLine("        end if");
				sw.WriteLine("        vBaseDir.AccessRead = true");
				sw.WriteLine("        vBaseDir.Accessflags = 529");
				sw.WriteLine("        vBaseDir.AppCreate False");
				sw.WriteLine("        vBaseDir.SetInfo");
				sw.WriteLine("    end if");
			}
			sw.WriteLine("     end if ");
			sw.WriteLine("end if");
			sw.WriteLine("xml.save resultfilename");
			//return the physical path of the website named WebSiteINstanceID
			sw.WriteLine("Function ReturnPath(WebSiteINstanceID) ");
			sw.WriteLine("    Set ThisWebSite=GetObject(\"IIS://\" & machinename & \"/w3svc/\" & WebSiteInstanceID & \"/Root\") ");
			sw.WriteLine("    ReturnPath = ThisWebSite.Path");
			sw.WriteLine("    Set ThisWebSite=Nothing ");
			sw.WriteLine("end function ");

			sw.Flush();
			fs.Close();


			//***********Write Bat File(Call cscript file)
			fs = File.Open(_publishProperty.General.OutputPath + strBatFile,FileMode.Create,FileAccess.Write);
			sw = new StreamWriter(fs);
			//execute cscript file
			sw.WriteLine("\"{0:s}\" {1:s} \"{2:s}\" \"{3:s}\" ",strVbsFilePath, strPort,strXmlFilePath,strMachineName);
			sw.WriteLine("del \"" + strVbsFilePath + "\" ");
			sw.WriteLine("del \"" + strBatFilePath + "\" ");

			sw.Flush();
			fs.Close();
		}
		/// <summary>
		/// Connect to FTP Server
		/// </summary>
		/// <param></param>
		/// <returns></returns>
		private void FtpLogon(string strFtpServer)
		{
			string strFtpMachine;
			if(strFtpServer.StartsWith("ftp://"))
				strFtpMachine = strFtpServer.Substring(6,strFtpServer.Length - 6);
			else
				strFtpMachine = strFtpServer;

			//get machine name field
			strFtpMachine = strFtpMachine.Substring(0,strFtpMachine.IndexOf(@"/"));
			if(strFtpMachine.ToLower() == "localhost")
				strFtpMachine = Dns.GetHostName();

			myFtp = new FtpClient(strFtpMachine, _publishProperty.Publish.PublishFtpSite.UserName, _publishProperty.Publish.PublishFtpSite.Password == null ? "" : _publishProperty.Publish.PublishFtpSite.Password, _publishProperty.Publish.PublishFtpSite.Port);
			myFtp.Login();
		}

		
		/// <summary>
		/// Make ftp dir in the ftp machine
		/// </summary>
		/// <param></param>
		/// <returns></returns>
		private bool FtpMakeDir(string strFtpDir)
		{
			strFtpDir = strFtpDir.ToLower();
			if (strFtpDir.StartsWith("ftp://"))
				strFtpDir = strFtpDir.Substring(6,strFtpDir.Length - 6);

			strFtpDir = strFtpDir.Substring(strFtpDir.IndexOf("/") + 1,strFtpDir.Length - strFtpDir.IndexOf("/") - 1);
			string str = "/";
			myFtp.ChangeDir(str);

			while(strFtpDir.Length > 0)
			{
				str = strFtpDir.Substring(0,strFtpDir.IndexOf("/"));
				strFtpDir = strFtpDir.Substring(strFtpDir.IndexOf("/")+1,strFtpDir.Length - strFtpDir.IndexOf("/") - 1);
				if(!myFtp.ChangeDir(str))
				{
					try
					{
						myFtp.MakeDir(str);
						myFtp.ChangeDir(str);
					}
					catch
					{
						return false;
					}
				}
			}
			return true;
		}
        #endregion

    }
}
