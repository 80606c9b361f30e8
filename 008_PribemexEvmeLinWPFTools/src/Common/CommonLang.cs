/*
 * Holds a static ResourceManager for localized strings; the static constructor builds it for En,
 * and setting Lang replaces it; each string property looks up its key through the current manager.
 */
using System.Resources;
using System.Text;

namespace Pribemex.EvmeLin.WPFTools.Common
{
    public class CommonLang
    {
        static CommonLang()
        {
            CommonLang.Lang = "En";
        }
        public static string Lang
        {
            set {
                // The value becomes the suffix of the resource base name, for example Zh gives
                // CommonLang_Zh; the name is not checked when the manager is created.
                string baseName = string.Format("Pribemex.EvmeLin.WPFTools.Common.Lang.CommonLang_{0}", value);
                var resMan = new ResourceManager(baseName, typeof(CommonLang).Assembly);
                resourceMan = resMan;
            }
        }

        private static ResourceManager resourceMan;

        public static ResourceManager ResourceManager
        {
            get
            {
                return resourceMan;
            }
        }

        public static string SaveFileDialogExists
        {
            get {
                return ResourceManager.GetString("SaveFileDialogExists");
            }
        }
    }
}
