/*
 * Carries one snapshot of the search settings, the pattern plus the case, regex and whole-word
 * flags, to the handlers of an options-changed event; the values are set only by the constructor
 * because the setters are private.
 */
#region Using Directives

using System;

#endregion

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// Describes search and replace options with event args.
    /// </summary>
    public class SearchOptionsChangedEventArgs : EventArgs
    {
        public string SearchPattern { get; private set; }
        public bool MatchCase { get; private set; }
        public bool UseRegex { get; private set; }
        public bool WholeWords { get; private set; }

        public SearchOptionsChangedEventArgs(string searchPattern, bool matchCase, bool useRegex, bool wholeWords)
        {
            SearchPattern = searchPattern;
            MatchCase = matchCase;
            UseRegex = useRegex;
            WholeWords = wholeWords;
        }
    }
}
