/*
 * Serves localized UI strings for the generator from embedded resources. The language code builds
 * a resource base name and a ResourceManager over this assembly, which all string properties
 * share. The static constructor selects "En" before any property can be read, so the manager is
 * never null. Each string property looks up its own name as the key on every read. Setting Lang
 * again swaps the shared manager, so later reads use the new language's resources.
 */
using System.Resources;
using System.Text;
namespace Pribemex.EvmeLin.WinFormTools.DotNetGenerator
{
    class DotNetGeneratorLang
    {
        /// <summary>
        /// Last code passed to Lang; nothing in this class reads it back, and Lang has no getter.
        /// </summary>
        private static string _lang;
        /// <summary>
        /// Write-only switch: each assignment replaces the shared ResourceManager, even if the code
        /// is unchanged.
        /// </summary>
        public static string Lang
        {
            set{
                _lang = value;
                // The code is appended after an underscore, so "En" gives
                // "Pribemex.EvmeLin.WinFormTools.DotNetGenerator.Lang.DotNetGeneratorLang_En",
                // which must match an embedded .resources name in this assembly.
                string wmBasePathName = string.Format(
                    "Pribemex.EvmeLin.WinFormTools.DotNetGenerator.Lang.DotNetGeneratorLang_{0}", _lang);
                // Building the manager loads nothing yet. A base name with no embedded resources
                // only fails on the first GetString, which then throws
                // MissingManifestResourceException.
                ResourceManager wmBase = new ResourceManager(wmBasePathName, typeof(DotNetGeneratorLang).Assembly);
                resourceMan = wmBase;
            }
        }
        /// <summary>
        /// Runs once before the first static member is used, giving every property a manager
        /// without a call to Lang.
        /// </summary>
        static DotNetGeneratorLang()
        {
            Lang = "En";
        }
        /// <summary>
        /// Shared by every string property below; Lang replaces it.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;
        /// <summary>
        /// Exposes the current manager so callers can look up keys this class has no property for.
        /// </summary>
        public static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                return resourceMan;
            }
        }
        /// <summary>
        /// Every property reads the manager at call time, so it follows a later Lang change. A
        /// string a caller has already stored keeps its old text. GetString picks resources by the
        /// thread's CurrentUICulture and falls back to the neutral set. A key with no entry gives
        /// null.
        /// </summary>
        public static string ParameterMessageBox
        {
            get
            {
                return ResourceManager.GetString("ParameterMessageBox");
            }
        }
        public static string ReturnTypeErrorMessage
        {
            get
            {
                return ResourceManager.GetString("ReturnTypeErrorMessage");
            }
        }
        public static string PropertyErrorMessage
        {
            get
            {
                return ResourceManager.GetString("PropertyErrorMessage");
            }
        }
        public static string AbstractErrorMessage
        {
            get
            {
                return ResourceManager.GetString("AbstractErrorMessage");
            }
        }
        public static string StaticErrorMessage
        {
            get
            {
                return ResourceManager.GetString("StaticErrorMessage");
            }
        }
        public static string GenericErrorMessage
        {
            get
            {
                return ResourceManager.GetString("GenericErrorMessage");
            }
        }
        public static string InterfaceErrorMessage
        {
            get
            {
                return ResourceManager.GetString("InterfaceErrorMessage");
            }
        }
        public static string EnumErrorMessage
        {
            get
            {
                return ResourceManager.GetString("EnumErrorMessage");
            }
        }
        public static string StructErrorMessage
        {
            get
            {
                return ResourceManager.GetString("StructErrorMessage");
            }
        }
        /// <summary>
        /// These key names must match the resource entries exactly, spelling included, or the
        /// property returns null.
        /// </summary>
        public static string CanCelButton
        {
            get
            {
                return ResourceManager.GetString("CanCelButton");
            }
        }
        public static string ImportButton
        {
            get
            {
                return ResourceManager.GetString("ImportButton");
            }
        }
        /// <summary>
        /// Window and group titles come from the same manager as the labels, so one Lang change
        /// switches them all together.
        /// </summary>
        public static string ExplainTitle
        {
            get
            {
                return ResourceManager.GetString("ExplainTitle");
            }
        }
        public static string FailedLabel
        {
            get
            {
                return ResourceManager.GetString("FailedLabel");
            }
        }
        public static string DestinationPBLTitle
        {
            get
            {
                return ResourceManager.GetString("DestinationPBLTitle");
            }
        }
        public static string DestinationPBTTitle
        {
            get
            {
                return ResourceManager.GetString("DestinationPBTTitle");
            }
        }
        public static string SourceDllTitle
        {
            get
            {
                return ResourceManager.GetString("SourceDllTitle");
            }
        }
        public static string ImportSourceTitle
        {
            get
            {
                return ResourceManager.GetString("ImportSourceTitle");
            }
        }
        /// <summary>
        /// Check-box and text-box captions; each key is just the property name, so renaming a
        /// property without renaming its resource entry breaks the lookup.
        /// </summary>
        public static string DotNetAssemblyCheckBox
        {
            get
            {
                return ResourceManager.GetString("DotNetAssemblyCheckBox");
            }
        }
        public static string ArgumentPrefixCheckBox
        {
            get
            {
                return ResourceManager.GetString("ArgumentPrefixCheckBox");
            }
        }
        public static string FunctionPrefixTextBox
        {
            get
            {
                return ResourceManager.GetString("FunctionPrefixTextBox");
            }
        }
        public static string GetFunctionPrefixTextBox
        {
            get
            {
                return ResourceManager.GetString("GetFunctionPrefixTextBox");
            }
        }
        public static string SetFunctionPrefixTextBox
        {
            get
            {
                return ResourceManager.GetString("SetFunctionPrefixTextBox");
            }
        }
        public static string ObjectPrefixTextBox
        {
            get
            {
                return ResourceManager.GetString("ObjectPrefixTextBox");
            }
        }
        public static string ObjectNumbelCheckBox
        {
            get
            {
                return ResourceManager.GetString("ObjectNumbelCheckBox");
            }
        }
        public static string SettingTitle
        {
            get
            {
                return ResourceManager.GetString("SettingTitle");
            }
        }
        public static string Title
        {
            get
            {
                return ResourceManager.GetString("Title");
            }
        }
        public static string SelectDotNetTitle
        {
            get
            {
                return ResourceManager.GetString("SelectDotNetTitle");
            }
        }
        public static string PreviewTitle
        {
            get
            {
                return ResourceManager.GetString("PreviewTitle");
            }
        }
        public static string FailedTitle
        {
            get
            {
                return ResourceManager.GetString("FailedTitle");
            }
        }
        public static string SelectedNoopTionMessageBox
        {
            get
            {
                return ResourceManager.GetString("SelectedNoopTionMessageBox");
            }
        }
        public static string NamingRuleToolTip
        {
            get
            {
                return ResourceManager.GetString("NamingRuleToolTip");
            }
        }
        public static string NamingRuleMessageBox
        {
            get
            {
                return ResourceManager.GetString("NamingRuleMessageBox");
            }
        }
        /// <summary>
        /// Short words usable as message box captions, read fresh on each access like the rest.
        /// </summary>
        public static string Error
        {
            get
            {
                return ResourceManager.GetString("Error");
            }
        }
        public static string Warn
        {
            get
            {
                return ResourceManager.GetString("Warn");
            }
        }
        public static string TryCatchCheckBox
        {
            get
            {
                return ResourceManager.GetString("TryCatchCheckBox");
            }
        }
        public static string SelectTitle
        {
            get
            {
                return ResourceManager.GetString("SelectTitle");
            }
        }
        public static string DelegateErrorMessage
        {
            get
            {
                return ResourceManager.GetString("DelegateErrorMessage");
            }
        }
        public static string EventErrorMessage
        {
            get
            {
                return ResourceManager.GetString("EventErrorMessage");
            }
        }
        public static string HelpButton
        {
            get
            {
                return ResourceManager.GetString("HelpButton");
            }
        }
        public static string NotInstantErrorMessage
        {
            get
            {
                return ResourceManager.GetString("NotInstantErrorMessage");
            }
        }
        public static string ErrorTipLable
        {
            get
            {
                return ResourceManager.GetString("ErrorTipLable");
            }
        }
        /// <summary>
        /// Load and import failure texts share the same manager; a text that takes arguments is
        /// formatted by the caller, not here.
        /// </summary>
        public static string LalErrorImportDLL
        {
            get
            {
                return ResourceManager.GetString("LalErrorImportDLL");
            }
        }

        public static string LalErrorLoadNetCore
        {
            get
            {
                return ResourceManager.GetString("LalErrorLoadNetCore");
            }
        }

        public static string LalErrorLoadNetCoreRuntime
        {
            get
            {
                return ResourceManager.GetString("LalErrorLoadNetCoreRuntime");
            }
        }

        /// <summary>
        /// Last lookup; any new string follows this pattern, with a property whose key equals its
        /// name.
        /// </summary>
        public static string LalErrorCharacters
        {
            get
            {
                return ResourceManager.GetString("LalErrorCharacters");
            }
        }
    }
}
