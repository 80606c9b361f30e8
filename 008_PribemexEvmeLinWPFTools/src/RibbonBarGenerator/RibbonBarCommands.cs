/*
 * Declares the routed commands of the ribbon bar generator window as shared static instances owned
 * by RibbonBarGeneratorView. A view attaches handlers to them through command bindings. The
 * gesture collections make Ctrl+R, Ctrl+K, Ctrl+I, Ctrl+P and Ctrl+T raise the matching command
 * wherever such a binding exists.
 */
using System.Windows.Input;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
	/// <summary>
	/// Description of RibbonBarCommands.
	/// </summary>
	public static class RibbonBarCommands
	{
		public static readonly RoutedCommand Refresh								= new RoutedCommand("Refresh", typeof(RibbonBarGeneratorView),new InputGestureCollection(){new KeyGesture(Key.R, ModifierKeys.Control)});
        public static readonly RoutedCommand XMLFormatting							= new RoutedCommand("XMLFormatting", typeof(RibbonBarGeneratorView), new InputGestureCollection() { new KeyGesture(Key.K, ModifierKeys.Control) });
		/// <summary>
		/// CopyXml, AntiCopyXml, ExportJson and ImportJson have no keyboard shortcut, so they are
		/// raised only through the controls or code that reference them.
		/// </summary>
		public static readonly RoutedCommand CopyXml								= new RoutedCommand("CopyXml", typeof(RibbonBarGeneratorView));
		public static readonly RoutedCommand AntiCopyXml							= new RoutedCommand("AntiCopyXml", typeof(RibbonBarGeneratorView));
		public static readonly RoutedCommand SelectImage							= new RoutedCommand("SelectImage", typeof(RibbonBarGeneratorView), new InputGestureCollection() { new KeyGesture(Key.I, ModifierKeys.Control) });
		public static readonly RoutedCommand Option									= new RoutedCommand("Option", typeof(RibbonBarGeneratorView), new InputGestureCollection() { new KeyGesture(Key.P, ModifierKeys.Control) });
		public static readonly RoutedCommand Template								= new RoutedCommand("Template", typeof(RibbonBarGeneratorView), new InputGestureCollection() { new KeyGesture(Key.T, ModifierKeys.Control) });
		public static readonly RoutedCommand ExportJson								= new RoutedCommand("ExportJson", typeof(RibbonBarGeneratorView));
		public static readonly RoutedCommand ImportJson								= new RoutedCommand("ImportJson", typeof(RibbonBarGeneratorView));
	}
}
