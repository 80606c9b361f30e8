/*
 * One XML namespace with the prefix it is bound to, as held by XmlNamespaceCollection.
 */
namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XmlNamespace
    {
        public XmlNamespace(string prefix, string name)
        {
            Prefix = prefix;
            Name = name;
        }

        public string Prefix { get; }
        public string Name { get; }
    }
}
