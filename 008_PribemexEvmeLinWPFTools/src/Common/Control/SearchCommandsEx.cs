#region Using Directives

using System.Windows.Input;

#endregion

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// This class contains commands for the search and replace panel.
    /// </summary>
    public static class SearchCommandsEx
    {
        #region Routed Commands

        /// <summary>
        /// Replace next item command.
        /// </summary>
        public static readonly RoutedCommand ReplaceNext = new RoutedCommand("ReplaceNext", typeof(SearchReplacePanel), 
            new InputGestureCollection() { new KeyGesture(Key.R, ModifierKeys.Alt) });

        /// <summary>
        /// Replace all items command.
        /// </summary>
        public static readonly RoutedCommand ReplaceAll = new RoutedCommand("ReplaceAll", typeof(SearchReplacePanel),
            new InputGestureCollection() { new KeyGesture(Key.A, ModifierKeys.Alt) });

        #endregion
    }
}
