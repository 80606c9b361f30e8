/*
 * Splits the inside of one tag, as passed in by XmlReadParse.GetElementParse, into successive
 * segments so the editor can highlight or complete element names, attribute names and attribute
 * values. The first Read takes the element name. Each later Read begins one past the previous
 * segment's end and takes either an attribute (a name, optional spaces or '=', and a quoted value)
 * or a run of other characters typed None. Indexes stay local to the tag text, and Offset and
 * EndOffset turn them into document offsets.
 */
#region Using Directives

using System;

#endregion

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XmlElementParse : ICSharpCode.AvalonEdit.Document.ISegment
    {
        #region 私有字段

        private string _element;
        /// <summary>
        /// Document offset of the tag's '&lt;', which is not part of _element.
        /// </summary>
        private int _indexOffset;

        private ElementParseType _elementType;

        //当前段名称的偏移量
        private int offset = 0;
        //子串的结束偏移量，和父类的不同，是刚好的结束偏移量
        private int endoffset = 0;
        //是否读取过
        private bool isRead = false;

        #endregion 私有字段

        #region 属性

        public XmlElementParse(string element, int indexOffset)
        {
            this._element = element;
            this._indexOffset = indexOffset;

        }
        public ElementParseType ElementType
        {
            get { return _elementType; }
            private set { _elementType = value; }
        }
        /// <summary>
        /// 得到当前段
        /// </summary>
        public string Context
        {
            get
            {
                return _element.Substring(offset, Length);
            }
        }
        /// <summary>
        /// 取得或获得节点名属性、属性名属性、属性值的Value在父节点的信息
        /// </summary>
        /// <returns>节点名属性、属性名属性、属性值的Value在父节点的偏移量</returns>
        public int Offset
        {
            get
            {
                // Adding one skips the stripped '<': for "<item id='7'/>" at document offset 0,
                // local index 5 of "item id='7'/" maps to document offset 6, the 'i' of id.
                return offset + _indexOffset + 1;
            }
        }
        /// <summary>
        /// 取得或获得节点名属性、属性名属性、属性值的Value在父节点的信息的长度
        /// </summary>
        /// <returns>节点名属性、属性名属性、属性值的Value在父节点的偏移量的长度</returns>
        public int Length
        {
            get
            {
                // Both ends are inclusive, so a one-character segment has length one.
                return endoffset - offset + 1;
            }
        }
        public int EndOffset
        {
            get { return endoffset + _indexOffset + 1; }
        }

        #endregion

        #region 公共方法
        /// <summary>
        /// 读取下一个段，提供了ElementType类型，偏移量，长度属性
        /// </summary>
        public bool Read()
        {
            // The first Read takes the name, from index 0 to just before the first whitespace, 0
            // to 3 for "item id='7'/".
            if (!isRead)
            {
                isRead = true;
                ElementType = ElementParseType.ElementName;
                //这句话的作用是可以适应让<搭在元素名上，也可行
                for (int index = endoffset + 1; index < _element.Length; index++)
                {
                    char ch = _element[index];
                    if (!char.IsWhiteSpace(ch))
                    {
                        endoffset++;
                    }
                    else
                    {
                        break;
                    }
                }
                return true;
            }
            else if (endoffset == _element.Length - 1)
            {
                // Reading stops once the last segment reached the final character of the tag text.
                return false;
            }
            else
            {
                // The next segment starts right after the previous one; a letter or digit there
                // starts an attribute, anything else a None run.
                offset = endoffset + 1;
                endoffset = offset;
                char firstChar = _element[offset];
                if (char.IsLetterOrDigit(firstChar))
                {
                    //这种情况是属性
                    ElementType = ElementParseType.Attribute;
                    bool bIsName = true;
                    for (int index = offset + 1; index < _element.Length; index++)
                    {
                        char ch = _element[index];
                        if (char.IsLetterOrDigit(ch))
                        {
                            // Once a space or '=' has been seen, a letter or digit ends the
                            // segment, so an unquoted value is left to the next Read.
                            if (bIsName)
                            {
                                endoffset++;
                            }
                            else
                            {
                                break;
                            }
                        }
                        else if (char.IsWhiteSpace(ch))
                        {
                            // Spaces and '=' after the name stay in the attribute segment, so "id
                            // = '7'" remains one segment.
                            bIsName = false;
                            endoffset++;
                        }
                        else if (ch == '=')
                        {
                            bIsName = false;
                            endoffset++;
                        }
                        else if (ch == '\"')
                        {
                            // endoffset now sits on the opening quote, and the segment ends at the
                            // matching quote, or at the end of the tag text if the value is
                            // unclosed. For "id='7'" at local 5, the quote at 8 pairs with 10,
                            // giving 5 to 10.
                            endoffset++;
                            char nextChar = _element[endoffset];
                            int nextIndex = _element.IndexOf('\"', endoffset + 1);
                            if (nextIndex == -1)
                            {
                                endoffset = _element.Length - 1;
                            }
                            else
                            {
                                endoffset = nextIndex;
                            }
                            break;
                        }
                        else if (ch == '\'')
                        {
                            endoffset++;
                            int nextIndex = _element.IndexOf('\'', endoffset + 1);
                            if (nextIndex == -1)
                            {
                                endoffset = _element.Length - 1;
                            }
                            else
                            {
                                endoffset = nextIndex;
                            }
                            break;
                        }
                        else
                        {
                            // Other characters such as ':' or '-' extend the name but end the
                            // segment once the name is over.
                            if (bIsName)
                            {
                                endoffset++;
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    //非属性的都是以标又的非变量的言字形式写出的名称
                    ElementType = ElementParseType.None;
                    // A None run takes every following non-letter, non-digit character, such as
                    // the space after "item" or the closing '/'.
                    for (int index = offset + 1; index < _element.Length; index++)
                    {
                        char ch = _element[index];
                        if (!char.IsLetterOrDigit(ch))
                        {
                            endoffset++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// 得到属性名
        /// </summary>
        public ICSharpCode.AvalonEdit.Document.ISegment GetAttributeName()
        {
            // The name is the leading run of letters and digits of the current segment, in
            // document offsets; for "id='7'" at document offset 6 that is 6 to 7.
            string text = Context;
            int i = 0;
            for (; i < text.Length; i++)
            {
                char ch = text[i];
                if (!char.IsLetterOrDigit(ch))
                {
                    break;
                }
            }
            return StringSegment.GetSegmentEndoffset(Offset, Offset + i - 1);
        }
        /// <summary>
        /// 得到属性值
        /// </summary>
        public ICSharpCode.AvalonEdit.Document.ISegment GetAttributeValue()
        {
            // The value lies between the segment's first quote and the next matching quote, quotes
            // excluded: "id='7'" at document offset 6 gives 10 to 10, and an empty value gives a
            // zero-length segment. A segment without quotes gives null.
            string text = Context;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (ch == '\"')
                {
                    int index = text.IndexOf('\"', i + 1);
                    if (index == -1)
                    {
                        return StringSegment.GetSegmentEndoffset(Offset + i + 1, EndOffset - 1);
                    }
                    else
                    {
                        return StringSegment.GetSegmentEndoffset(Offset + i + 1, Offset + index - 1);
                    }
                }
                else if (ch == '\'')
                {
                    int index = text.IndexOf('\'', i + 1);
                    if (index == -1)
                    {
                        return StringSegment.GetSegmentEndoffset(Offset + i + 1, EndOffset - 1);
                    }
                    else
                    {
                        return StringSegment.GetSegmentEndoffset(Offset + i + 1, Offset + index - 1);
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 下一次的属性名是不是当前光标所在位置
        /// </summary>
        /// <param name="caretOffset">光标位置</param>
        public bool IsAttributeName(int caretOffset)
        {
            // The caret is made relative to the segment start and counts as on the name when it is
            // at most the name length, so a caret right after the last name letter still matches.
            caretOffset -= this.Offset;
            //该空语句找到下一次的属性名
            string text = Context;
            int i = 0;
            for (; i < text.Length; i++)
            {
                char ch = text[i];
                if (!char.IsLetterOrDigit(ch))
                {
                    break;
                }
            }
            return caretOffset <= i;
        }
        /// <summary>
        /// 下一次的属性值是不是当前光标所在位置
        /// </summary>
        /// <param name="caretOffset">光标位置</param>
        public bool IsAttributeValue(int caretOffset)
        {
            // The caret is made relative to the segment start. Only the segment's first quote is
            // examined: the caret counts when it lies past that quote and not past the segment's
            // closing quote. With no closing quote, any caret past the opening quote counts.
            caretOffset -= this.Offset;

            string text = Context;
            for (int i = 0; i < text.Length; i++)
            {
                char ch = text[i];
                if (ch == '\"')
                {
                    int index = text.IndexOf('\"', i + 1);
                    if (index == -1)
                    {
                        //只输入了前面的引号
                        if (caretOffset > i)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (caretOffset > i && caretOffset <= index)
                        {
                            return true;
                        }
                    }
                    break;
                }
                else if (ch == '\'')
                {
                    int index = text.IndexOf('\'', i + 1);
                    if (index == -1)
                    {
                        //只输入了前面的引号
                        if (caretOffset > i)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        if (caretOffset > i && caretOffset <= index)
                        {
                            return true;
                        }
                    }
                    break;
                }
            }
            return false;
        }
        #endregion
    }
}
