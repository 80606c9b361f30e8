/*
 * Serves the localized message strings of the embedded resource
 * PBIntelligentUpdater.res.ResourceMessage. Each static property looks up its own key through one
 * shared ResourceManager, which is created on first use, and passes whatever Culture holds at the
 * time of the call. Setting Culture therefore changes every later lookup at once. While Culture is
 * null, ResourceManager uses the thread's current UI culture. A key missing from the resources
 * gives null rather than an exception.
 */
using System.Globalization;
using System.Resources;

namespace PBIntelligentUpdater.res
{
    /// <summary>
    /// The messages of the publisher, from the resource ResourceMessage.resx.
    /// </summary>
    internal class ResourceMessage
    {
        /// <summary>
        /// Null until the ResourceManager getter first runs, then shared by every property.
        /// </summary>
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                // There is no lock, so two threads that read first at the same moment may each
                // build a manager. Either one serves the same strings.
                if (resourceMan == null)
                    resourceMan = new ResourceManager("PBIntelligentUpdater.res.ResourceMessage", typeof(ResourceMessage).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// A culture without its own strings falls back through its parent cultures to the neutral
        /// resources.
        /// </summary>
        internal static CultureInfo Culture { get; set; }

        /// <summary>
        /// Each access runs a fresh lookup with the current Culture. A string a caller has already
        /// stored does not change when Culture is changed later.
        /// </summary>
        internal static string ID_ERROR_ADJUSTDEPLOYMANIFEST => ResourceManager.GetString("ID_ERROR_ADJUSTDEPLOYMANIFEST", Culture);
        internal static string ID_ERROR_CONNECTSERVER => ResourceManager.GetString("ID_ERROR_CONNECTSERVER", Culture);
        internal static string ID_ERROR_COPYFILETOPUBLISHFOLDER => ResourceManager.GetString("ID_ERROR_COPYFILETOPUBLISHFOLDER", Culture);
        internal static string ID_ERROR_COPYFILETOSERVER => ResourceManager.GetString("ID_ERROR_COPYFILETOSERVER", Culture);
        internal static string ID_ERROR_COPY_FILESINASSEMBLY => ResourceManager.GetString("ID_ERROR_COPY_FILESINASSEMBLY", Culture);
        internal static string ID_ERROR_CREATEFOLDERINSERVER => ResourceManager.GetString("ID_ERROR_CREATEFOLDERINSERVER", Culture);
        internal static string ID_ERROR_GENAPPMANIFEST => ResourceManager.GetString("ID_ERROR_GENAPPMANIFEST", Culture);
        internal static string ID_ERROR_GENDEPLOYMANIFEST => ResourceManager.GetString("ID_ERROR_GENDEPLOYMANIFEST", Culture);
        internal static string ID_ERROR_GENPUBLISHPAGE => ResourceManager.GetString("ID_ERROR_GENPUBLISHPAGE", Culture);
        internal static string ID_ERROR_GENSETUPFILE => ResourceManager.GetString("ID_ERROR_GENSETUPFILE", Culture);
        internal static string ID_ERROR_GETWEBSERVERPATH => ResourceManager.GetString("ID_ERROR_GETWEBSERVERPATH", Culture);
        internal static string ID_ERROR_NOMAGE => ResourceManager.GetString("ID_ERROR_NOMAGE", Culture);
        internal static string ID_ERROR_NONETSDK => ResourceManager.GetString("ID_ERROR_NONETSDK", Culture);
        internal static string ID_ERROR_NOSignTool => ResourceManager.GetString("ID_ERROR_NOSignTool", Culture);
        internal static string ID_ERROR_NOTEXISTFILE => ResourceManager.GetString("ID_ERROR_NOTEXISTFILE", Culture);
        internal static string ID_ERROR_NOWINSDK => ResourceManager.GetString("ID_ERROR_NOWINSDK", Culture);
        internal static string ID_ERROR_PUBLISH => ResourceManager.GetString("ID_ERROR_PUBLISH", Culture);
        internal static string ID_ERROR_RENAMETODEPLOYFILES => ResourceManager.GetString("ID_ERROR_RENAMETODEPLOYFILES", Culture);
        internal static string ID_ERROR_SAVEFILE => ResourceManager.GetString("ID_ERROR_SAVEFILE", Culture);
        internal static string ID_ERROR_SIGNAPPLICATIONMANIFEST => ResourceManager.GetString("ID_ERROR_SIGNAPPLICATIONMANIFEST", Culture);
        internal static string ID_ERROR_SIGNDEPLOYMANIFEST => ResourceManager.GetString("ID_ERROR_SIGNDEPLOYMANIFEST", Culture);
        internal static string ID_ERROR_SIGNEXE => ResourceManager.GetString("ID_ERROR_SIGNEXE", Culture);
        /// <summary>
        /// The property and the key share the spelling UPLOADFIILE, and GetString compares names
        /// case-sensitively. Renaming only one of them makes this property return null.
        /// </summary>
        internal static string ID_ERROR_UPLOADFIILE => ResourceManager.GetString("ID_ERROR_UPLOADFIILE", Culture);
        internal static string ID_INVALID_INSTALLLINK => ResourceManager.GetString("ID_INVALID_INSTALLLINK", Culture);
        internal static string ID_INVALID_OUTPUTFOLDER => ResourceManager.GetString("ID_INVALID_OUTPUTFOLDER", Culture);
        internal static string ID_INVALID_PBTARGETFOLDER => ResourceManager.GetString("ID_INVALID_PBTARGETFOLDER", Culture);
        internal static string ID_INVALID_PUBLISHLOCATION => ResourceManager.GetString("ID_INVALID_PUBLISHLOCATION", Culture);
        internal static string ID_INVALID_UPDATELINK => ResourceManager.GetString("ID_INVALID_UPDATELINK", Culture);
        internal static string ID_NOTEXIST_PUBLISHFOLDER => ResourceManager.GetString("ID_NOTEXIST_PUBLISHFOLDER", Culture);
    }
}
