namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator {
    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    public class RibbonBarLang {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        static RibbonBarLang() {
            Lang = "En";
        }

        public static string Lang {
            set {
                string resourceName = string.Format("Pribemex.EvmeLin.WPFTools.RibbonBarGenerator.Lang.RibbonBarLang_{0}", value);
                global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(resourceName, typeof(RibbonBarLang).Assembly);
                resourceMan = temp;
            }
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   查找类似 Editor 的本地化字符串。
        /// </summary>
        public static string TitleWindow {
            get {
                return ResourceManager.GetString("TitleWindow");
            }
        }
        
        /// <summary>
        ///   查找类似 New 的本地化字符串。
        /// </summary>
        public static string NewToolTip {
            get {
                return ResourceManager.GetString("NewToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Open 的本地化字符串。
        /// </summary>
        public static string OpenToolTip {
            get {
                return ResourceManager.GetString("OpenToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Save As 的本地化字符串。
        /// </summary>
        public static string SaveAsToolTip {
            get {
                return ResourceManager.GetString("SaveAsToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Cut 的本地化字符串。
        /// </summary>
        public static string CutToolTip {
            get {
                return ResourceManager.GetString("CutToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Copy 的本地化字符串。
        /// </summary>
        public static string CopyToolTip {
            get {
                return ResourceManager.GetString("CopyToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Paste 的本地化字符串。
        /// </summary>
        public static string PasteToolTip {
            get {
                return ResourceManager.GetString("PasteToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Save 的本地化字符串。
        /// </summary>
        public static string SaveToolTip {
            get {
                return ResourceManager.GetString("SaveToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Delete 的本地化字符串。
        /// </summary>
        public static string DeleteToolTip {
            get {
                return ResourceManager.GetString("DeleteToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Undo 的本地化字符串。
        /// </summary>
        public static string UndoToolTip {
            get {
                return ResourceManager.GetString("UndoToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Redo 的本地化字符串。
        /// </summary>
        public static string RedoToolTip {
            get {
                return ResourceManager.GetString("RedoToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Search 的本地化字符串。
        /// </summary>
        public static string SearchToolTip {
            get {
                return ResourceManager.GetString("SearchToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Select Images 的本地化字符串。
        /// </summary>
        public static string SelectImagesToolTip {
            get {
                return ResourceManager.GetString("SelectImagesToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 XML Formatting 的本地化字符串。
        /// </summary>
        public static string XMLFormattingToolTip {
            get {
                return ResourceManager.GetString("XMLFormattingToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Option 的本地化字符串。
        /// </summary>
        public static string OptionsToolTip {
            get {
                return ResourceManager.GetString("OptionsToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 PREVIEW 的本地化字符串。
        /// </summary>
        public static string PreviewTitle {
            get {
                return ResourceManager.GetString("PreviewTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 Error List 的本地化字符串。
        /// </summary>
        public static string ErrorListTitle {
            get {
                return ResourceManager.GetString("ErrorListTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 Line 的本地化字符串。
        /// </summary>
        public static string LineColumn {
            get {
                return ResourceManager.GetString("LineColumn");
            }
        }
        
        /// <summary>
        ///   查找类似 Message 的本地化字符串。
        /// </summary>
        public static string MessageColumn {
            get {
                return ResourceManager.GetString("MessageColumn");
            }
        }
        
        /// <summary>
        ///   查找类似 RibbonBar Generator Editor 的本地化字符串。
        /// </summary>
        public static string NewTitleWindow {
            get {
                return ResourceManager.GetString("NewTitleWindow");
            }
        }
        
        /// <summary>
        ///   查找类似 Open XML File 的本地化字符串。
        /// </summary>
        public static string XMLOpenFile {
            get {
                return ResourceManager.GetString("XMLOpenFile");
            }
        }
        
        /// <summary>
        ///   查找类似 Open JSON File 的本地化字符串。
        /// </summary>
        public static string JSONOpenFile {
            get {
                return ResourceManager.GetString("JSONOpenFile");
            }
        }
        
        /// <summary>
        ///   查找类似 标题 的本地化字符串。
        /// </summary>
        public static string SaveMessageBox {
            get {
                return ResourceManager.GetString("SaveMessageBox");
            }
        }
        
        /// <summary>
        ///   查找类似 Select Image Open File 的本地化字符串。
        /// </summary>
        public static string SelectImageOpenFile {
            get {
                return ResourceManager.GetString("SelectImageOpenFile");
            }
        }
        
        /// <summary>
        ///   查找类似 Select Images Directory 的本地化字符串。
        /// </summary>
        public static string ImagesDirectoryTitle {
            get {
                return ResourceManager.GetString("ImagesDirectoryTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 Display Options 的本地化字符串。
        /// </summary>
        public static string DisplayOptionsTitle {
            get {
                return ResourceManager.GetString("DisplayOptionsTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 Word Wrap 的本地化字符串。
        /// </summary>
        public static string WordWrapCheck {
            get {
                return ResourceManager.GetString("WordWrapCheck");
            }
        }
        
        /// <summary>
        ///   查找类似 Line Numbers 的本地化字符串。
        /// </summary>
        public static string LineNumbersCheck {
            get {
                return ResourceManager.GetString("LineNumbersCheck");
            }
        }
        
        /// <summary>
        ///   查找类似 Dynamic refresh 的本地化字符串。
        /// </summary>
        public static string DynamicrefreshCheck {
            get {
                return ResourceManager.GetString("DynamicrefreshCheck");
            }
        }
        
        /// <summary>
        ///   查找类似 Current Image: 的本地化字符串。
        /// </summary>
        public static string CurrentImageTitle {
            get {
                return ResourceManager.GetString("CurrentImageTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 OK 的本地化字符串。
        /// </summary>
        public static string OKButton {
            get {
                return ResourceManager.GetString("OKButton");
            }
        }
        
        /// <summary>
        ///   查找类似 Cancel 的本地化字符串。
        /// </summary>
        public static string CancelButton {
            get {
                return ResourceManager.GetString("CancelButton");
            }
        }
        
        /// <summary>
        ///   查找类似 Maximize 的本地化字符串。
        /// </summary>
        public static string MaximizeTooltip {
            get {
                return ResourceManager.GetString("MaximizeTooltip");
            }
        }
        
        /// <summary>
        ///   查找类似 Restore Down 的本地化字符串。
        /// </summary>
        public static string RestoreDownTooltip {
            get {
                return ResourceManager.GetString("RestoreDownTooltip");
            }
        }
        
        /// <summary>
        ///   查找类似 Refresh 的本地化字符串。
        /// </summary>
        public static string RefreshToolTip {
            get {
                return ResourceManager.GetString("RefreshToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Layout File 的本地化字符串。
        /// </summary>
        public static string LayoutCheck {
            get {
                return ResourceManager.GetString("LayoutCheck");
            }
        }
        
        /// <summary>
        ///   查找类似 Copy EvmeLin RibbonBar Configuration 的本地化字符串。
        /// </summary>
        public static string CopyPBToolTip {
            get {
                return ResourceManager.GetString("CopyPBToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Paste EvmeLin RibbonBar Configuration 的本地化字符串。
        /// </summary>
        public static string PastePBToolTip {
            get {
                return ResourceManager.GetString("PastePBToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Option 的本地化字符串。
        /// </summary>
        public static string OptionToolTip {
            get {
                return ResourceManager.GetString("OptionToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Refresh Intervall (sec): 的本地化字符串。
        /// </summary>
        public static string RefreshIntervallTitle {
            get {
                return ResourceManager.GetString("RefreshIntervallTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 Show Table XML Template 的本地化字符串。
        /// </summary>
        public static string TemplateToolTip {
            get {
                return ResourceManager.GetString("TemplateToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Export JSON 的本地化字符串。
        /// </summary>
        public static string ExportJSONToolTip {
            get {
                return ResourceManager.GetString("ExportJSONToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 Save 的本地化字符串。
        /// </summary>
        public static string SaveTitle {
            get {
                return ResourceManager.GetString("SaveTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 Save As 的本地化字符串。
        /// </summary>
        public static string SaveAsTitle {
            get {
                return ResourceManager.GetString("SaveAsTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 Open 的本地化字符串。
        /// </summary>
        public static string OpenTitle {
            get {
                return ResourceManager.GetString("OpenTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 Export JSON File 的本地化字符串。
        /// </summary>
        public static string ExportJSONTitle {
            get {
                return ResourceManager.GetString("ExportJSONTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 Open JSON 的本地化字符串。
        /// </summary>
        public static string ImportJSONTitle {
            get {
                return ResourceManager.GetString("ImportJSONTitle");
            }
        }
        
        /// <summary>
        ///   查找类似 Import JSON 的本地化字符串。
        /// </summary>
        public static string ImportJSONToolTip {
            get {
                return ResourceManager.GetString("ImportJSONToolTip");
            }
        }
        
        /// <summary>
        ///   查找类似 F1帮助 的本地化字符串。
        /// </summary>
        public static string Help {
            get {
                return ResourceManager.GetString("Help") + " F1";
            }
        }
    }
}
