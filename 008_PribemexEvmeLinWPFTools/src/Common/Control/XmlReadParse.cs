/*
 * Walks an XML string tag by tag so an editor can find the document offsets of each node. Each
 * Read finds the next '<' past the previous node's span and types the node by the character after
 * it. It then sets three shared values: the start offset, an inclusive end offset (-1 when the tag
 * has no '>' of its own) and the span length up to the next '<'. The segment properties and the
 * element helpers read that state, so they mean something only after Read has returned true.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;

#endregion

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XmlReadParse : ICSharpCode.AvalonEdit.Document.ISegment
    {
        #region 私有字段

        private string _xml;
        private XmlNodeParseType _nodeType;

        //当前子串在原串中的偏移量
        private int offset = 0;

        //子串最大长度，不包括长度为0的空串
        private int maxLength = 0;
        //子串的结束偏移量，如果为-1，说明子串的长度为0，否则高于子串的真正结束偏移量1
        private int endoffset = 0;
        #endregion 私有字段

        #region 属性

        public XmlReadParse(string xml)
        {
            this._xml = xml;
        }
        public XmlNodeParseType NodeType
        {
            get { return _nodeType; }
            private set { _nodeType = value; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 读取到结点的名称，父类型，子类型
        /// </summary>
        public bool Read()
        {
            try
            {
                // The first call searches from 0. Later, maxLength is the distance to the next '<'
                // found last time, so the search lands on that tag; for a comment it lands past
                // any '<' inside it.
                offset = _xml.IndexOf("<", offset + MaxLength);
                if (offset == -1)
                    return false;
                // '!' gives a comment or, for any other '<!', CDATA; '/' gives an end element; '?'
                // a declaration; a letter or digit an element; anything else None, also a '<' that
                // ends the text.
                char ch = offset + 1 < _xml.Length ? _xml[offset + 1] : '\0';
                switch (ch)
                {
                    case '!':
                        if (string.CompareOrdinal(_xml, offset, "<!--", 0, 4) == 0)
                        {
                            this.NodeType = XmlNodeParseType.Comment;
                            // A comment ends on the '>' of the first "-->", hence the match index
                            // plus two. Without one its length is zero and its span runs almost to
                            // the end of the text.
                            int index = _xml.IndexOf("-->", offset);
                            if (index == -1)
                            {
                                maxLength = _xml.Length - offset - 1;
                                endoffset = -1;//就是说长度为0
                            }
                            else
                            {
                                endoffset = index + 2;
                                int indexEndChar = _xml.IndexOf("<", endoffset);
                                if (indexEndChar == -1)
                                {
                                    maxLength = _xml.Length - offset - 1;
                                }
                                else
                                {
                                    maxLength = indexEndChar - offset;
                                }
                            }
                            return true;
                        }
                        else
                        {
                            NodeType = XmlNodeParseType.CDATA;
                        }
                        break;
                    case '/':
                        NodeType = XmlNodeParseType.EndElement;
                        break;
                    case '?':
                        NodeType = XmlNodeParseType.XmlDeclaration;
                        break;
                    default:
                        if (char.IsLetterOrDigit(ch))
                        {
                            NodeType = XmlNodeParseType.Element;
                        }
                        else
                        {
                            NodeType = XmlNodeParseType.None;
                        }
                        break;
                }

                //有可能空元素标记
                int indexLeft = _xml.IndexOf("<", offset + 1);//找到下一个<
                int rightEndIndex;
                if (indexLeft != -1)
                {
                    // The last '>' before the next '<' ends this tag; if it lies at or before this
                    // '<', the tag is unclosed and ends just before the next '<'.
                    rightEndIndex = _xml.Substring(0, indexLeft + 1).LastIndexOf(">");//找到<左侧第一个>
                    if (indexLeft < rightEndIndex)
                    {//<之内没有>，说明长度为0
                        endoffset = -1;
                    }
                    else
                    {
                        if (rightEndIndex > offset)
                        {
                            // For "<a x='1'/><b>" the first Read finds the next '<' at 9 and the
                            // '>' at 8, giving endoffset 8, Length 9 and maxLength 9.
                            endoffset = rightEndIndex;
                        }
                        else
                        {
                            endoffset = indexLeft - 1;
                        }
                    }
                    maxLength = indexLeft - offset;
                }
                else
                {//如果没有发现下一个<，那么当前的就是结束，<必须在结束字符前
                    // With no later '<' the tag ends at the last '>' of the whole text; the second
                    // Read of "<a x='1'/><b>" gets endoffset 11 and maxLength 3. A tag with no '>'
                    // of its own, such as a text ending in "<b", gets -1.
                    rightEndIndex = _xml.LastIndexOf(">");
                    endoffset = rightEndIndex > offset ? rightEndIndex : -1;
                    maxLength = _xml.Length - offset;
                }

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 获得子串长度，偏移量
        /// </summary>
        public int Offset
        {
            get
            {
                return offset;
            }
        }
        /// <summary>
        /// 取得子串长度
        /// </summary>
        public int Length
        {
            get
            {
                // An endoffset of -1 reads as zero length; otherwise the end is inclusive, so one
                // is added.
                if (endoffset == -1)
                {
                    return 0;
                }
                else
                {
                    return endoffset - offset + 1;
                }
            }
        }
        /// <summary>
        /// 取得子串最后一个字符的偏移量
        /// </summary>
        public int EndOffset
        {
            get
            {
                return endoffset;
            }
        }
        /// <summary>
        /// 取得Next InsertAfter之间的结点的最长距离
        /// </summary>
        public int MaxLength
        {
            get
            {
                return maxLength;
            }
        }
        /// <summary>
        /// 取得子串的节点元素名称
        /// </summary>
        public string GetElementName()
        {
            // The name is taken after '<' for elements or after '</' for end elements; other node
            // types give null.
            string s = _xml.Substring(offset, this.MaxLength);
            switch (this.NodeType)
            {
                case XmlNodeParseType.Element:
                    return string.Join("", GetName(s.Substring(1)));
                case XmlNodeParseType.EndElement:
                    return string.Join("", GetName(s.Substring(2)));
            }
            return null;
        }

        /// <summary>
        /// 取得是否为空元素
        /// </summary>
        public bool IsEmptyElement()
        {
            if (endoffset != -1)
            {
                // A '/' just before the closing '>' marks an empty element, as in "<a x='1'/>".
                if (_xml[endoffset - 1] == '/')
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 取得当前结点的子结点的解析器，来解析节点名称和属性
        /// </summary>
        public XmlElementParse GetElementParse()
        {
            string s = null;
            if (endoffset == -1)
            {
                // Without a '>', the text after '<' up to the next '<' is passed on; otherwise the
                // text strictly between '<' and '>', such as "a x='1'/", is passed on together
                // with the '<' offset used to map back to the document.
                s = _xml.Substring(offset + 1, maxLength - 1);
            }
            else
            {
                s = _xml.Substring(offset + 1, Length - 2);
            }
            return new XmlElementParse(s, offset);
        }

        #endregion

        #region 私有方法

        private IEnumerable<char> GetName(string element)
        {
            foreach (char c in element)
            {
                // Letters, digits and Unicode punctuation such as ':', '-', '.' or '_' form the
                // name; a space, '/' or '>' ends it.
                if ((char.IsLetterOrDigit(c) || char.IsPunctuation(c)) && c != '/')
                {
                    yield return c;
                }
                else
                {
                    break;
                }
            }
        }
        #endregion
    }
}
