using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// Collection for holding XML Namespace and Prefix
    /// </summary>
    public class XmlNamespaceCollection : Collection<XmlNamespace>
    {

        /// <summary>
        /// Constructor for XmlNamespaceCollection
        /// </summary>
        public XmlNamespaceCollection()
            : base()
        {
        }

        /// <summary>
        /// Converts this collection to an array of XmlNamespace
        /// </summary>
        /// <returns>An array of XmlNamespace objecs</returns>
        public XmlNamespace[] ToArray()
        {
            List<XmlNamespace> l = new List<XmlNamespace>(this);
            return l.ToArray();
        }

        /// <summary>
        /// Searches thorough the collection of XmlNamespace objects for an Namespace 
        /// which corresponds to the specific prefix
        /// </summary>
        /// <param name="prefix">The namespace prefix to search collection for</param>
        /// <returns>A namespace which corresponds</returns>
        public string GetNamespaceForPrefix(string prefix)
        {
            foreach (XmlNamespace ns in this)
            {
                if (ns.Prefix == prefix)
                {
                    return ns.Name;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Searches thorough the collection of XmlNamespace objects for an Prefix 
        /// which corresponds to the specific namespace
        /// </summary>
        /// <param name="namespaceToMatch">The namespace to search collection for</param>
        /// <returns>A prefix which corresponds</returns>
        public string GetPrefix(string namespaceToMatch)
        {
            foreach (XmlNamespace ns in this)
            {
                if (ns.Name == namespaceToMatch)
                {
                    return ns.Prefix;
                }
            }

            return string.Empty;
        }
    }
}
