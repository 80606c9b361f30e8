/*
 * Turns XSD data into AvalonEdit completion lists for the XML being edited. The constructor parses
 * the schema set once into XsdElementModel entries. Each Show method builds a path key from the
 * chain of elements around the caret, finds the matching model, and wraps its child elements,
 * attributes or enum values as completion items. InvokeCompletionWindow then opens a window for
 * those items. The _isShow flag, _completionWindow and the Index offset are shared by all calls; a
 * window's Closed handler resets the flag, and only one window can be open at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ICSharpCode.AvalonEdit.CodeCompletion;
using System.Xml.Schema;
using ICSharpCode.AvalonEdit.Editing;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// XSD自动完成工具类
    /// </summary>
    public class XsdCompletionTool
    {
        /// <summary>
        /// Xml编辑器文本编辑区域控件实例
        /// </summary>
        private TextArea _textArea;

        /// <summary>
        /// Xml编辑器Xml Xsd代码辅助下拉框实例
        /// </summary>
        private CompletionWindow _completionWindow;

        /// <summary>
        /// 指示当前Xsd提示下拉框是否正在显示
        /// </summary>
        private bool _isShow;

        /// <summary>
        /// 指示当前Xsd提示下拉框是否正在显示
        /// </summary>
        public bool IsShow { get { return _isShow;}
            // Setting false closes any open window, and that window's Closed handler then clears
            // _completionWindow; setting true opens nothing.
            set {
                _isShow = value;
                if (!value)
                {
                    if (_completionWindow != null)
                    {
                        _completionWindow.Close();
                    }
                }
            }
        }
        /// <summary>
        /// 存储XSD信息
        /// </summary>
        private List<XsdElementModel> _xsdInformation;

        /// <summary>
        /// 构造函数
        /// </summary>
        public XsdCompletionTool(TextArea textArea, XmlSchemaSet xmlSchemaSet)
        {
            // Goes through the setter, but no window exists yet, so only the flag is cleared.
            IsShow = false;
            // The element and attribute methods return early when this list is null.
            _xsdInformation = XsdParser.AnalyseSchema(xmlSchemaSet);
            _textArea = textArea;
        }

        /// <summary>
        /// 当前正在输入的Element
        /// </summary>
        public int Index { get; set; }

        #region Methods

        /// <summary>
        /// 显示节点对应的自动完成下拉框
        /// </summary>
        /// <param name="xmlElements">当前光标停留节点集合</param>
        public void ShowElementsAutocomplete(XmlElementInformation xmlElements)
        {
            if (_xsdInformation == null)
            {
                return;
            }

            // An empty list still reaches InvokeCompletionWindow, which then creates a window but
            // never shows it.
            IList<ICompletionData> completionDatas = new List<ICompletionData>();
            if (xmlElements.IsEmpty)
            {
                // With no enclosing element only one choice is offered, the first model flagged as
                // root.
                var xe = _xsdInformation.FirstOrDefault(x => x.IsRoot);
                if (xe != null)
                {
                    completionDatas.Add(new XsdElementCompleteData(xe));
                }
            }
            else
            {
                // Builds a key such as "//root/item" for the chain root > item, one "/" segment
                // per element after the leading "/".
                var xpath = new StringBuilder();
                xpath.Append("/");
                foreach (var element in xmlElements.Elements)
                {
                    xpath.Append("/" + element.Name);
                }
                // The key is compared case-insensitively and only the first match is used, so
                // "//Root/Item" finds the same model.
                var xe = _xsdInformation.FirstOrDefault(x => x.XPathLikeKey.ToLowerInvariant() == xpath.ToString().ToLowerInvariant());
                if (xe != null)
                {
                    foreach (var item in xe.Elements)
                    {
                        completionDatas.Add(new XsdElementCompleteData(item));
                    }
                }
            }
            // Items are sorted by their Text before display.
            InvokeCompletionWindow(completionDatas.OrderBy(item => item.Text).ToList(), xmlElements.CaretElementParse);
        }

        /// <summary>
        /// 显示属性对应的自动完成下拉框
        /// </summary>
        /// <param name="xmlElements">当前光标停留节点集合</param>
        public void ShowAttributesAutocomplete(XmlElementInformation xmlElements)
        {
            if (_xsdInformation == null)
            {
                return;
            }

            IList<ICompletionData> completionDatas = new List<ICompletionData>();
            // Outside any element no attributes are offered.
            if (!xmlElements.IsEmpty)
            {
                var xpath = new StringBuilder();
                xpath.Append("/");
                foreach (var item in xmlElements.Elements)
                {
                    xpath.Append("/" + item.Name);
                }
                var xe = _xsdInformation.FirstOrDefault(x => x.XPathLikeKey.ToLowerInvariant() == xpath.ToString().ToLowerInvariant());
                if (xe != null)
                {
                    foreach (var item in xe.Attributes)
                    {
                        // Each attribute item receives this tool instance.
                        completionDatas.Add(new XsdAttributeCompleteData(item, this));
                    }
                }
            }
            InvokeCompletionWindow(completionDatas.OrderBy(item => item.Text).ToList(), xmlElements.CaretElementParse);
        }

        /// <summary>
        /// 显示枚举值对应的自动完成下拉框
        /// </summary>
        /// <param name="xmlElements">当前光标停留节点集合</param>
        public void ShowEnumsAutocomplete(XmlElementInformation xmlElements)
        {
            // Enum values need an enclosing element; with none, nothing is inserted.
            if (xmlElements.IsEmpty)
            {
                return;
            }

            var xpath = new StringBuilder();
            xpath.Append("/");
            foreach (var item in xmlElements.Elements)
            {
                xpath.Append("/" + item.Name);
            }
            var xe = _xsdInformation.FirstOrDefault(x => x.XPathLikeKey.ToLowerInvariant() == xpath.ToString().ToLowerInvariant());
            if (xe == null)
            {
                return;
            }

            // Inserts a pair of quotes and puts the caret between them, e.g. caret at 40 gives
            // quotes at 40 and 41 and caret at 41; this runs before the attribute lookup, so the
            // quotes stay even when no list follows.
            int insert = _textArea.Caret.Offset;
            _textArea.Document.Insert(insert, "\"\"");
            _textArea.Caret.Offset = insert + 1;

            // Reads the document text at the attribute-name position that the caret's parse
            // reports; empty text ends the method.
            var strAttributes = _textArea.Document.GetText(xmlElements.CaretElementParse.GetAttributeName());
            if (strAttributes == "")
            {
                return;
            }

            // Unlike the path lookup, the attribute name must match exactly, case included.
            var xa = xe.Attributes.Where(item => item.Name == strAttributes).FirstOrDefault();
            if (xa == null)
            {
                return;
            }

            if (xa.EnumItems.Count > 0)
            {
                // Passes a null segment, so the window opens at the caret without pre-selecting
                // any text.
                ShowEnumsAutocomplete(xa.EnumItems.OrderBy(item => item.Value).ToList(), null);
            }

            return;
        }

        /// <summary>
        /// 显示枚举值对应的自动完成下拉框
        /// </summary>
        /// <param name="listEnum">枚举项集合</param>
        /// <param name="segment">当前光标停留段位</param>
        public void ShowEnumsAutocomplete(IList<XsdEnumModel> listEnum,XmlElementParse segment)
        {
            IList<ICompletionData> completionDatas = new List<ICompletionData>();
            foreach (var item in listEnum)
            {
                completionDatas.Add(new XsdEnumCompleteData(item));
            }
            InvokeCompletionWindow(completionDatas, segment);
        }

        /// <summary>
        /// 构造下拉框实例,并显示
        /// </summary>
        /// <param name="completionDatas">用于显示的ICompletionData数据集合</param>
        /// <param name="segment">光标位置段（起始位置,结束位置）,传入null表示输入状态</param>
        private void InvokeCompletionWindow(IList<ICompletionData> completionDatas, XmlElementParse segment)
        {
            // While a window is showing, further requests are dropped rather than queued.
            if (IsShow)
            {
                return;
            }

            _completionWindow = new XmlEditorCompletionWindow(_textArea);
            IList<ICompletionData> data = _completionWindow.CompletionList.CompletionData;
            // With filtering off, typed text only moves the selection and never hides items.
            _completionWindow.CompletionList.IsFiltering = false;//先取消不匹配的自动隐藏
            if (completionDatas.Any())
            {
                foreach (var item in completionDatas)
                {
                    data.Add(item);
                }

                //通过判断传入的参数segment的数据类型来判断下拉列表是元素、属性还是属性值
                if (segment != null)
                {
                    // For ElementParseType.None the start offset comes from Index, which callers
                    // set before calling.
                    if (segment.ElementType == ElementParseType.None)
                    {
                        _completionWindow.StartOffset = Index;
                        #region 处理光标未在字符后、光标未隐藏
                        if (_textArea.Caret.Offset >= Index)
                        {
                            // Pre-selects the typed prefix: with Index 10, caret 13 and
                            // segment.Offset 10, the three characters from 10 to 13 are used.
                            var predictText = _textArea.Document.GetText(segment.Offset, _textArea.Caret.Offset - Index);
                            _completionWindow.CompletionList.SelectItem(predictText);
                            _isShow = true;
                            _completionWindow.Show();
                            _completionWindow.Closed += (d, e) =>
                            {
                                _completionWindow = null;
                                _isShow = false;
                            };
                        }
                        #endregion
                        #region 这里是处理按切换窗口热键时，进入编辑方法时度为0的问题
                        //自动完成窗口显示时，参数那都是0，没有起到作用，会出现整体选择的情况，所有这段处理一下，避开负数选择
                        _isShow = true;
                        _completionWindow.Show();
                        _completionWindow.Closed += (d, e) =>
                        {
                            _completionWindow = null;
                            _isShow = false;
                        };
                        #endregion
                    }
                    else
                    {
                        // Other parse types need a positive offset; e.g. offset 20 with caret 23
                        // selects the three characters typed since 20, and the window replaces
                        // text from 20 on.
                        if (segment.Offset > 0)
                        {
                            _completionWindow.StartOffset = segment.Offset;
                            if (_textArea.Caret.Offset >= segment.Offset)
                            {
                                var predictText = _textArea.Document.GetText(segment.Offset, _textArea.Caret.Offset - segment.Offset);
                                _completionWindow.CompletionList.SelectItem(predictText);
                                _isShow = true;
                                _completionWindow.Show();
                                _completionWindow.Closed += (d, e) =>
                                {
                                    _completionWindow = null;
                                    _isShow = false;
                                };
                            }
                        }
                    }
                }
                else
                {
                    // With no segment no StartOffset is set, so the window starts at its default
                    // position.
                    _isShow = true;
                    _completionWindow.Show();
                    _completionWindow.Closed += (d, e) =>
                    {
                        _completionWindow = null;
                        _isShow = false;
                    };
                }
            }
        }

        #endregion
    }
}
