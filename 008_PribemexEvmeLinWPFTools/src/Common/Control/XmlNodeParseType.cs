/*
 * The kinds of node that XmlReadParse tells apart by the character after '<', and the kinds of
 * segment that XmlElementParse splits a tag into.
 */
namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public enum XmlNodeParseType
    {
        None,
        Element,
        EndElement,
        Comment,
        CDATA,
        XmlDeclaration
    }

    public enum ElementParseType
    {
        None,
        ElementName,
        Attribute
    }
}
