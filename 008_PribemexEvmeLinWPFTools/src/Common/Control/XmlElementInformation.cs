/*
 * What XmlHelper.GetFullParentElementPath finds at a caret: the elements that enclose it, from
 * the root down (the tag the caret is in counts once the caret is past its name), the node the
 * caret is in or after, and, for an element tag, the segment of the tag the caret is in.
 */
using System.Collections.Generic;
using System.Linq;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XmlElementInformation
    {
        public XmlElementInformation()
        {
            Elements = new XmlParentElementList();
        }

        /// <summary>The enclosing elements, outermost first.</summary>
        public XmlParentElementList Elements { get; private set; }

        /// <summary>True when no element encloses the caret, so only the root may be written.</summary>
        public bool IsEmpty
        {
            get { return Elements.Count == 0; }
        }

        /// <summary>The last node that starts before the caret, or null when there is none.</summary>
        public XmlReadParse CaretXmlParse { get; set; }

        /// <summary>The segment of the caret's element tag that the caret is in or after; null for other nodes.</summary>
        public XmlElementParse CaretElementParse { get; set; }
    }

    /// <summary>An element that encloses the caret.</summary>
    public class XmlParentElement
    {
        public string Name { get; set; }
        /// <summary>Document offset of the element's '&lt;'.</summary>
        public int Offset { get; set; }
    }

    /// <summary>The enclosing elements; the string form is their names joined by '/', as in Ribbon/Category.</summary>
    public class XmlParentElementList : List<XmlParentElement>
    {
        public override string ToString()
        {
            return string.Join("/", this.Select(item => item.Name));
        }
    }
}
