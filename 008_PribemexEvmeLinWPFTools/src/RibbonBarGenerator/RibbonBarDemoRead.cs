using System.IO;
using System.Linq;
using System.Reflection;

namespace Pribemex.EvmeLin.WPFTools.RibbonBarGenerator
{
    /// <summary>
    /// Reads the text of the first embedded resource in the executing assembly whose name contains
    /// RibbonBarDemo.xml.
    /// </summary>
    public class RibbonBarDemoRead
    {
        /// <summary>
        /// 從Resource裡讀RibbonBarDemo.xml
        /// </summary>
        public static string Load()
        {
            string contents = "";
            var assembly = Assembly.GetExecutingAssembly();
            var resourceNames = assembly.GetManifestResourceNames();
            // A substring match allows for the namespace prefix that manifest resource names
            // carry.
            var resourceName = resourceNames.Where(item => item.IndexOf(@"RibbonBarDemo.xml") > -1).FirstOrDefault();
            if (resourceName != null)
            {
                using (var stream = new StreamReader(assembly.GetManifestResourceStream(resourceName)))
                {
                    contents = stream.ReadToEnd();
                }
            }
            // Returns an empty string when no such resource exists.
            return contents;
        }
    }
}
