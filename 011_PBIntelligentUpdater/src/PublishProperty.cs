/*
 * Holds the publish settings as plain public fields grouped by area: general product data, publish
 * target, update policy, update notification, security, and lists of files and prerequisites.
 * PublishProperty builds each nested settings object with its defaults, so those members are not
 * null after construction, but its array members stay null until filled in. Each settings class
 * sets its defaults in its own constructor. VersionType backs every version field and prints as
 * four dot-separated parts.
 */
using System;

namespace PBIntelligentUpdater
{
    public class PublishProperty
    {
        public GeneralType General;
        public PublishType Publish;
        public UpdateType Update;
        public NotifyType Notify;
        /// <summary>
        /// Left null by the constructor, like every other array field here; readers must handle
        /// null as well as empty.
        /// </summary>
        public PublishFileType[] ResourceFiles;
        public string[] ReferenceFiles;
        public SecurityType Security;
        public PrerequisiteType[] Prerequisites;
        public string[] PBLibraryFiles;
        public string[] ReferenceAssemblyFiles;
        public string[] Win32LibraryFiles;

        public PublishProperty()
        {
            General = new GeneralType();
            Publish = new PublishType();
            Update = new UpdateType();
            Notify = new NotifyType();
            Security = new SecurityType();
        }
    }

    /// <summary>
    /// Version parts are stored as strings and are not checked to be numbers.
    /// </summary>
    public class VersionType
    {
        public string Major;
        public string Minor;
        public string Build;
        public string Revision;

        public VersionType()
        {
            Major = "1";
            Minor = "0";
            Build = "0";
            Revision = "0";
        }
        public override string ToString()
        {
            return (Major + "." + Minor + "." + Build + "." + Revision);
        }
    }

    public class GeneralType
    {
        /// <summary>
        /// Each of the three versions is its own VersionType instance, so changing one does not
        /// change the others.
        /// </summary>
        public VersionType ProductVersion;
        public VersionType FileVersion;
        public VersionType AssemblyVersion;
        public String PBTargetFolder;
        public String PBTargetName;
        public String PBDFileName;
        public String ExeFileName;
        public String ExePlatform;
        public String ProductName;
        public String Description;
        public String TradeMark;
        public String CopyRight;
        public String CompanyName;
        public String OutputPath;


        public bool NoPromptForRebuild;
        public bool FileVersionAsProduct;
        public bool AssemblyVersionAsProduct;
        public bool EnableSmartClient;

        
        public GeneralType()
        {
            ProductVersion = new VersionType();
            FileVersion = new VersionType();
            AssemblyVersion = new VersionType();
            PBTargetFolder = "";
            PBTargetName = "";
            PBDFileName = "";
            ExeFileName = "";
            ExePlatform = "";
            ProductName = "";
            Description = "";
            TradeMark = "";
            CopyRight = "";
            CompanyName = "";
            OutputPath = "";

            NoPromptForRebuild = false;
            FileVersionAsProduct = false;
            AssemblyVersionAsProduct = false;
            EnableSmartClient = false;
        }
    }

    public class PublishType
    {
        public PublishFtpSiteType PublishFtpSite;
        public VersionType PublishVersion;
        public string PublishWebSite;
        public string ValidPublishLocation;
        public string PublishFilePath;
        public int PublishLocationMode;
        public string PublishDescription;
        public string InstallLink;
        public string InstallWebSite;
        public string InstallFilePath;
        public int InstallLocationMode;
        public bool PublishVersionAutoIncrement;
        public bool GeneratePublishPage;
        public bool OpenPublishPage;
        public string PublishPageName;
        public string Certificate;

        /// <summary>
        /// Every string field is set to an empty string rather than null, and the FTP site and
        /// publish version get fresh objects.
        /// </summary>
        public PublishType()
        {
            PublishFtpSite = new PublishFtpSiteType();
            PublishVersion = new VersionType();
            PublishWebSite = "";
            ValidPublishLocation = "";
            PublishLocationMode = 1;
            PublishFilePath = "";
            PublishDescription = "";
            InstallLink = "";
            PublishVersionAutoIncrement = true;
            GeneratePublishPage = true;
            OpenPublishPage = true;
            PublishPageName = "publish.htm";
            Certificate = "";
            InstallWebSite = "";
            InstallFilePath = "";
            InstallLocationMode = 1;
        }
    }

    public class UpdateType
    {
        public VersionType UpdateMinVersion;
        public int UpdateMode;
        public string UpdateWebSite;
        public string UpdateUNCPath;
        public string ValidUpdateLink;
        public bool UpdateFromWebSite;
        public int UpdateFrequencyCount;
        public string UpdateFrequencyUnit;
        public bool UpdateEverytime;
        public bool NeedUpdateMinVersion;
        public bool IsOnlineOnly;

        /// <summary>
        /// UpdateEverytime and UpdateFromWebSite start true and NeedUpdateMinVersion false; the
        /// frequency count and unit start as 1 and "days", with the unit held as free text rather
        /// than an enum.
        /// </summary>
        public UpdateType()
        {
            UpdateMinVersion = new VersionType();
            UpdateMode = 0;
            UpdateWebSite = "";
            UpdateUNCPath = "";
            ValidUpdateLink = "";
            UpdateFromWebSite = true;
            UpdateFrequencyCount = 1;
            UpdateFrequencyUnit = "days";
            UpdateEverytime = true;
            NeedUpdateMinVersion = false;
            IsOnlineOnly = true;
        }
    }

    public class NotifyType
    {
        public bool ShowIcon;
        public string IconFileName;
        public string BackgroundFileName;
        public bool UseDefaultIcon;
        public bool UseDefaultBackgroundFile;
        public string WindowTitle;
        public bool IsPollForUpdate;
        /// <summary>
        /// Pairs with PollingIntervalsUnit, so the default reads as 1 "hours"; the unit is free
        /// text.
        /// </summary>
        public int PollingIntervals;
        public string PollingIntervalsUnit;

        public NotifyType()
        {
            ShowIcon = false; 
            IconFileName = "";
            BackgroundFileName = "";
            UseDefaultIcon = true;
            UseDefaultBackgroundFile = true;
            WindowTitle = "";
            IsPollForUpdate = false;
            PollingIntervals = 1;
            PollingIntervalsUnit = "hours";
        }

    }

    public class PublishFtpSiteType
    {
        public string Server;        
        public string Directory;
        public string UserName;
        public int Port;
        public bool Anonymous;
        public bool PassiveMode;
        /// <summary>
        /// Unlike the other fields, Password gets no default and stays null after construction.
        /// </summary>
        public string Password;        
        
        public PublishFtpSiteType()
        {
            Server = "";
            Directory = "";
            UserName = "";
            // 21 is the standard FTP control port.
            Port = 21;
            Anonymous = true;
            PassiveMode = false;
        }
    }

    public class PrerequisiteType
    {
        public string FolderName;
        public string Description;
        public bool bIsOverWrite;
        
        public PrerequisiteType()
        {
            FolderName = "";
            Description = "";
            bIsOverWrite = false;            
        }
    }

    public class SecurityType
    {
        /// <summary>
        /// Starts at 0, while CustomPermissions gets no default and stays null.
        /// </summary>
        public int SecurityTypeID;
        public Permission[] CustomPermissions;
        
        public SecurityType()
        {
            SecurityTypeID = 0;
        }
    }

    public class PublishFileType
    {
        public string FileName;
        public bool Recursive;
        /// <summary>
        /// Status starts at 0 and Recursive at false for each new entry.
        /// </summary>
        public int Status;

        public PublishFileType()
        {
            FileName = "";
            Recursive = false;
            Status = 0;
        }
    }
}
