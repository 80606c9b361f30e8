/*
 * Offers a right-click menu of XML snippets that fit where the caret sits in an AvalonEdit text
 * area. The constructor flattens the schema into path-keyed entries, reads the snippet templates
 * from an embedded resource, and hooks two events. A right button press first moves the caret to
 * the clicked spot. The menu-opening handler then asks GetTemplcomplete for the snippets allowed
 * under the caret's enclosing elements. Clicking an item inserts the snippet, puts the caret
 * inside its first tag and reformats the text. The text area, template list and schema entries are
 * shared by all handlers for the object's lifetime.
 */
using ICSharpCode.AvalonEdit.Editing;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Schema;
using System.Xml;
using System.Windows.Controls;
using System.Reflection;
using System.IO;
using System.Windows.Media.Imaging;
using System.Windows.Input;
using System.Text.RegularExpressions;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// 文本模板使用类
    /// </summary>
    public class RightMeanTemplet
    {
        /// <summary>
        /// 编辑器控件对象
        /// </summary>
        private TextArea _textArea;
        /// <summary>
        /// 提示信息加载完后放在这里
        /// </summary>
        private List<TempletModel> _templetModels;

        /// <summary>
        /// xsd的各元素信息
        /// </summary>
        private List<XsdElementModel> _xsdInformation;


        /// <summary>
        /// 创建一个右键菜单提示对象
        /// </summary>
        /// <param name="textArea"></param>
        /// <param name="xmlSchemaSet"></param>
        public RightMeanTemplet(TextArea textArea, XmlSchemaSet xmlSchemaSet)
        {
            _xsdInformation = XsdParser.AnalyseSchema(xmlSchemaSet);
            _textArea = textArea;
            _templetModels = new List<TempletModel>();
            this.LoadTemplet();
            // On a mouse click the button-down handler runs before the menu opens, so the menu is
            // computed for the clicked position rather than the old caret position.
            textArea.MouseRightButtonDown += new MouseButtonEventHandler(TextArea_MouseRightButtonDown);
            textArea.ContextMenuOpening += new ContextMenuEventHandler(TextArea_ContextMenuOpening);
        }

        /// <summary>
        /// Builds a fresh menu on every opening so it reflects the current text; when nothing fits
        /// it clears the area's ContextMenu and leaves the event unhandled, so there is nothing to
        /// open.
        /// </summary>
        private void TextArea_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            TextArea textArea = sender as TextArea;
            if (textArea == null) return;

            ContextMenu contextMenu = GetMenuTeplate();
            if (contextMenu == null)
            {
                textArea.ContextMenu = null;
                return;
            }

            contextMenu.PlacementTarget = textArea;
            contextMenu.Placement = System.Windows.Controls.Primitives.PlacementMode.RelativePoint;
            double x = 0;
            double y = 0;
            // Both cursor values are -1 when the menu is opened from the keyboard, so the menu is
            // placed at the caret's bottom-left corner instead of at a mouse point.
            if (e.CursorTop == -1 && e.CursorLeft == -1)
            {
                System.Windows.Rect rect = textArea.Caret.CalculateCaretRectangle();
                x = rect.BottomLeft.X;
                y = rect.BottomLeft.Y - textArea.TextView.ScrollOffset.Y;//减上滚动条滚动的高度
            }
            else
            {
                x = e.CursorLeft;
                y = e.CursorTop;
            }
            contextMenu.HorizontalOffset = x;
            contextMenu.VerticalOffset = y;
            // The menu is opened by hand here, and marking the event handled keeps WPF from
            // opening a menu of its own as well.
            contextMenu.IsOpen = true;
            e.Handled = true;
        }

        /// <summary>
        /// 右键后，光标修改到右键点上
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextArea_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The scroll offset turns the view-relative click point into document coordinates for
            // GetPositionFloor; when no position is found the caret stays where it was.
            System.Windows.Point point = e.GetPosition(_textArea.TextView) + _textArea.TextView.ScrollOffset;
            var positon = _textArea.TextView.GetPositionFloor(point);
            if (positon != null)
            {
                int offset = _textArea.Document.GetOffset(positon.Value.Location);
                _textArea.Caret.Offset = offset;
            }
        }
        /// <summary>
        /// 根据编辑器输入现状生成合适的提示菜单
        /// </summary>
        /// <returns></returns>
        public ContextMenu GetMenuTeplate()
        {
            ContextMenu contextMenu = new ContextMenu();

            // Returns null rather than an empty menu when there is no list or the list is empty,
            // and the opening handler treats null as show nothing.
            List<TempletModel> list = this.GetTemplcomplete();
            if (list == null)
            {
                return null;
            }
            if (list.Count < 1) return null;

            // Items are sorted by template Name. Each item gets its own Image because a WPF
            // element can have only one parent. The template is stored as DataContext for the
            // click handler.
            foreach (var item in list.OrderBy(item => item.Name))
            {
                var bi = new BitmapImage(new Uri("/Pribemex.EvmeLin.WPFTools;component/Common/Controls/XMLEditor/Images/Enum.png", UriKind.RelativeOrAbsolute));
                Image image = new Image();
                image.Source = bi;
                // The template Name becomes the element's Name, which WPF accepts only as a valid
                // identifier; the Control attribute is the visible header.
                MenuItem subItem = new MenuItem() { Name = item.Name, Header = item.Control, DataContext = item, Icon = image };
                subItem.Click += new System.Windows.RoutedEventHandler(MenuItemClick);
                contextMenu.Items.Add(subItem);
            }
            return contextMenu;
        }
        /// <summary>
        /// 选择菜单项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MenuItemClick(object sender, EventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            TempletModel templetModel = menuItem.DataContext as TempletModel;
            // With a selection, the whole selected segment is replaced and the caret is left to
            // the editor; otherwise the snippet is inserted at the caret.
            if (_textArea.Selection.SurroundingSegment != null)
            {
                _textArea.Document.Replace(_textArea.Selection.SurroundingSegment, templetModel.Context);
            }
            else
            {
                _textArea.Document.Insert(_textArea.Caret.Offset, templetModel.Context);
                // LastOffset is the snippet's length after its first tag, so stepping back that
                // far from the snippet's end lands just after that tag; for example "<A><B /></A>"
                // has LastOffset 9, and the caret ends right after "<A>".
                _textArea.Caret.Offset = _textArea.Caret.Offset - templetModel.LastOffset;
            }
            XmlHelper.FormatXml(_textArea);

        }
        /// <summary>
        /// 加载文本模板
        /// </summary>
        private void LoadTemplet()
        {
            var assembly = Assembly.GetExecutingAssembly();
            var resourceNames = assembly.GetManifestResourceNames();
            // The first manifest resource whose name contains RibbonBarTemplet.xml is used;
            // without one the template list stays empty and no menu is ever offered.
            var resourceName = resourceNames.Where(item => item.IndexOf("RibbonBarTemplet.xml") > -1).FirstOrDefault();
            if (resourceName == null)
            {
                return;
            }
            XmlDocument xmlDoc = new XmlDocument();
            using (var resourceStream = assembly.GetManifestResourceStream(resourceName))
            {
                xmlDoc.Load(resourceStream);
            }
            // Each Templets/Templet element is one snippet; its last child node, which must exist,
            // is written out indented by two spaces as the text to insert.
            var xmlList = xmlDoc.SelectNodes("Templets/Templet");
            for (int i = 0; i < xmlList.Count; i++)
            {
                XmlNode tempNode = xmlList[i];
                var nameAttr = tempNode.Attributes["Name"];
                var hintAttr = tempNode.Attributes["Control"];
                var parentAttr = tempNode.Attributes["Parent"];
                XmlTextWriter w = null;
                var sb = new StringBuilder();
                var sww = new StringWriter(sb);
                w = new XmlTextWriter(sww);
                w.Formatting = Formatting.Indented;
                w.Indentation = 2;
                tempNode.LastChild.WriteTo(w);
                string context = sb.ToString();
                TempletModel tempModel = new TempletModel();

                // A template is kept only when it has Name, Control and Parent attributes.
                if (nameAttr != null)
                {
                    tempModel.Name = nameAttr.Value;
                    if (hintAttr != null)
                    {
                        tempModel.Control = hintAttr.Value;
                        if (parentAttr != null)
                        {
                            tempModel.Parent = parentAttr.Value;
                            if (context != null)
                            {
                                tempModel.Context = context;
                                int offset = 0;
                                // Finds the end of the first tag: the leftmost '>' followed by
                                // optional whitespace and '<', or the leftmost '/>'. The offset
                                // points just past that '>'. With no match, LastOffset is not
                                // assigned.
                                Match xmlMatch = Regex.Match(context, "(>\\s*<)|(/>)");
                                if (xmlMatch.Success)
                                {
                                    if (xmlMatch.Value == "/>")
                                    {
                                        offset = xmlMatch.Index + 2;
                                    }
                                    else
                                    {
                                        offset = xmlMatch.Index + 1;
                                    }
                                    tempModel.LastOffset = context.Length - offset;
                                }
                                _templetModels.Add(tempModel);
                            }

                        }
                    }
                }
            }
        }
        /// <summary>
        /// 根据父层及层级结构（完全信息的器件路径），列出optoin菜单
        /// </summary>
        /// <returns></returns>
        public List<TempletModel> GetTemplcomplete()
        {
            // Null means no menu. It is returned when there are no schema entries, when the caret
            // is at or before the parse's EndOffset, or when no schema entry matches the parent
            // path.
            if (_xsdInformation == null)
            {
                return null;
            }
            //分析当前光标的父控件元素组合路径

            var parentElement = XmlHelper.GetFullParentElementPath(_textArea.Document.Text, _textArea.Caret.Offset);
            //光标处于尾元素的右括号内，右击鼠标无显示菜单
            if (parentElement.CaretXmlParse != null)
            {
                if (parentElement.CaretXmlParse.EndOffset != -1)
                {
                    if (_textArea.Caret.Offset <= parentElement.CaretXmlParse.EndOffset)
                    {
                        return null;
                    }
                }
            }
        

            //父控件名称模糊匹配
            if (parentElement.IsEmpty)//根元素
            {
                // Every top-level schema element is marked IsRoot, so the first one in the list
                // wins; only templates whose Control names that root are offered.
                var xsdResultForGivenElementPath = _xsdInformation.FirstOrDefault(xre =>
               {
                   return xre.IsRoot == true;
               });
                if (xsdResultForGivenElementPath != null)
                {
                    return _templetModels.Where(item => xsdResultForGivenElementPath.Name == item.Control).ToList();
                }
            }
            else
            {

                // The enclosing element names form the same key XsdParser builds; for example
                // Ribbon then Tab gives //Ribbon/Tab, and the key is compared without regard to
                // case.
                StringBuilder xpath = new StringBuilder();
                xpath.Append("/");
                foreach (var route in parentElement.Elements)
                {
                    xpath.Append("/" + route.Name);
                }
                var xsdResultForGivenElementPath = _xsdInformation.FirstOrDefault(xre =>
               {
                   return xre.XPathLikeKey.ToLowerInvariant() == xpath.ToString().ToLowerInvariant();
               });
                if (xsdResultForGivenElementPath != null)
                {
                    // Keeps the templates whose Control equals a child element name allowed at
                    // this path, one copy per matching child entry, and then applies each
                    // template's Parent rule.
                    var join = _templetModels.Join(xsdResultForGivenElementPath.Elements,
                        item1 => item1.Control,
                        item2 => item2.Name,
                        (item1, item2) => item1).Where(item1 =>
                        {
                            if (item1.Parent == "*")//通配符，则所有提示内容都允许输入
                            {
                                return true;
                            }

                            // Parent holds '|'-separated names; a template passes when the string
                            // form of the enclosing element list ends with any of them.
                            string[] parents = item1.Parent.Split('|');
                            string parentStr = parentElement.Elements.ToString();
                            for (int i = 0; i < parents.Length; i++)
                            {
                                if (parentStr.EndsWith(parents[i]))//当前父节点
                                {
                                    return true;
                                }
                            }
                            return false;
                        });
                    return join.ToList();
                }
            }
            return null;

        }

    }
}
