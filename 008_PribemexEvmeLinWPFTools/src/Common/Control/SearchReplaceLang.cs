/*
 * Supplies localized captions for the search-and-replace panel from embedded resource tables.
 * Assigning Lang builds one ResourceManager for the resource base name ending in the language
 * identifier. Every caption property then reads its named string from that single shared manager.
 * The static constructor selects the "En" table before any property can be read.
 */
using System.Resources;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class SearchReplaceLang
    {
        /// <summary>
        /// Runs once before the type is first used, so resourceMan is already set when any caption
        /// property is read.
        /// </summary>
        static SearchReplaceLang()
        {
            Lang = "En"; // default language
        }

        /// <summary>
        /// Shared by all caption properties and replaced each time Lang is assigned.
        /// </summary>
        private static ResourceManager resourceMan;
        /// <summary>
        /// Set language identifier to use
        /// </summary>
        public static string Lang
        {
            set
            {
                // For example, Lang = "En" targets the base name ending in SearchReplaceLang_En.
                // The constructor does not check that this table exists, so an unknown identifier
                // only fails when a string is looked up.
                string RESOURCENAME = string.Format("Pribemex.EvmeLin.WPFTools.Common.Control.TextEditor.Search.Lang.SearchReplaceLang_{0}", value);
                ResourceManager resource = new ResourceManager(RESOURCENAME, typeof(SearchReplaceLang).Assembly);
                resourceMan = resource;
            }
        }

        public static ResourceManager ResourceManager
        {
            get
            {
                return resourceMan;
            }
        }

        public static string MatchCaseText
        {
            get
            {
                // Each caption reads the current manager on every access, so a later Lang change
                // takes effect on the next read.
                return ResourceManager.GetString("MatchCaseText");
            }
        }

        public static string MatchWholeWordsText
        {
            get
            {
                return ResourceManager.GetString("MatchWholeWordsText");
            }
        }

        public static string UseRegexText
        {
            get
            {
                return ResourceManager.GetString("UseRegexText");
            }
        }

        public static string FindNextText
        {
            get
            {
                return ResourceManager.GetString("FindNextText");
            }
        }

        public static string FindPreviousText
        {
            get
            {
                return ResourceManager.GetString("FindPreviousText");
            }
        }

        public static string ErrorText
        {
            get
            {
                return ResourceManager.GetString("ErrorText");
            }
        }

        public static string NoMatchesFoundText
        {
            get
            {
                return ResourceManager.GetString("NoMatchesFoundText");
            }
        }

        public static string ReplaceNextText
        {
            get
            {
                return ResourceManager.GetString("ReplaceNextText");
            }
        }

        public static string ReplaceAllText
        {
            get
            {
                return ResourceManager.GetString("ReplaceAllText");
            }
        }

        public static string SearchExpanderText
        {
            get
            {
                return ResourceManager.GetString("SearchExpanderText");
            }
        }
    }
}
