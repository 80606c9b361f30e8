/*
 * Flattens a compiled XML schema into a list of element entries, so the editor can look up which
 * child elements and attributes are allowed under a given parent. AnalyseSchema walks every global
 * element of one schema, and RecursiveElementAnalyser descends depth-first. Each element gets a
 * key built from its ancestors' names, for example //Ribbon and //Ribbon/Tab. Every entry goes
 * into the shared flat list after its children and also keeps its direct children in Elements. An
 * element reachable under several parents gets one entry per path.
 */
using System;
using System.Collections.Generic;
using System.Xml.Schema;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    /// <summary>
    /// xsd xml解析
    /// </summary>
    public class XsdParser
    {
        /// <summary>
        /// Elements on the current descent path of this thread.
        /// </summary>
        [ThreadStatic]
        private static HashSet<XmlSchemaElement> ancestors;
        /// <summary>
        /// 根据schema解析出来以路径命名的列表
        /// </summary>
        /// <param name="set"></param>
        /// <returns></returns>
        public static List<XsdElementModel> AnalyseSchema(XmlSchemaSet set)
        {
            List<XsdElementModel> flatList = new List<XsdElementModel>();
            XmlSchema schema = null;
            // The set must hold at least one schema; when it holds several, only the last one
            // enumerated is analysed.
            foreach (XmlSchema item in set.Schemas() )
            {
                schema = item;
            }
            // ElementSchemaType and AttributeUses are filled only once the set is compiled, so
            // callers must pass a compiled set.
            foreach (XmlSchemaElement element in schema.Elements.Values)
            {
                RecursiveElementAnalyser("//", element, flatList);
            }
            return flatList;
        }

        /// <summary>
        /// The recursive element analyser.分析用户自定义的这些元素
        /// </summary>
        /// <param name="prefix">
        /// 根节点前缀. 按照 "//" + "parent/child/"方式
        /// </param>
        /// <param name="element">
        /// 当前元素
        /// </param>
        /// <param name="flatList">
        /// 分析出来的这些结果放置在平行集合
        /// </param>
        /// <returns>
        /// The <see cref="XsdElementModel"/>.
        /// </returns>
        public static XsdElementModel RecursiveElementAnalyser(string prefix, XmlSchemaElement element, List<XsdElementModel> flatList)
        {
            XsdElementModel result = new XsdElementModel();

            // Only the top-level calls pass the bare // prefix, so IsRoot marks every global
            // element.
            if (prefix == "//")
            {
                result.IsRoot = true;
            }
            var key = prefix + element.Name;
            // Named types give their name; anonymous types fall back to the text of the built-in
            // type code.
            string dataType = element.ElementSchemaType.Name ?? element.ElementSchemaType.TypeCode.ToString();

            result.Name = element.Name;
            result.DataType = dataType;
            result.XPathLikeKey = key;

            // Simple-typed elements skip this block and end up with no attributes or children.
            var content = element.ElementSchemaType as XmlSchemaComplexType;
            if (content != null)
            {
                if (content.AttributeUses.Count > 0)
                {
                    var attrEnumerator = content.AttributeUses.GetEnumerator();

                    while (attrEnumerator.MoveNext())
                    {
                        var attrib = (XmlSchemaAttribute)attrEnumerator.Value;
                        string attrType = attrib.AttributeSchemaType.Name ?? attrib.AttributeSchemaType.TypeCode.ToString();
                        IList<XsdEnumModel> enumList = new List<XsdEnumModel>();

                        // Enumeration facets of a restricted attribute type become the allowed
                        // values, with the same string used as Text and Value; other facets and
                        // other derivations give an empty list.
                        if (attrib.AttributeSchemaType.Content is XmlSchemaSimpleTypeRestriction)
                        {             
                            var restriction = attrib.AttributeSchemaType.Content as XmlSchemaSimpleTypeRestriction;
                            foreach (var facet in restriction.Facets)
                            {
                                if (facet is XmlSchemaEnumerationFacet)
                                {
                                    var enumeration = facet as XmlSchemaEnumerationFacet;
                                    var enumValue = enumeration.Value;
                                    var enumModel = new XsdEnumModel { Value = enumValue, Text = enumValue };
                                    enumList.Add(enumModel) ;
                                }
                            }
                        }
                        result.Attributes.Add(new XsdAttributeModel { Name = attrib.Name, DataType = attrType, EnumItems = enumList });
                        
                    }
                }

                // Only elements placed directly in the content group, or in a choice one level
                // inside it, are walked; other nested particles, such as inner sequences, are not
                // descended into.
                var eg = content.ContentTypeParticle as XmlSchemaGroupBase;
                if (eg != null)
                {
                    if (ancestors == null)
                    {
                        ancestors = new HashSet<XmlSchemaElement>();
                    }
                    bool added = ancestors.Add(element);
                    try
                    {
                        foreach (var item in eg.Items)
                        {
                            XmlSchemaElement itemElem = item as XmlSchemaElement;
                            if (itemElem != null)
                            {
                                if (itemElem.Name == "zuixuanminzufeng")//代码中的模板名称不可取
                                {
                                    // Skipping here also leaves the element's whole subtree out of the
                                    // flat list.
                                    continue;
                                }
                                if (ancestors.Contains(itemElem))
                                {
                                    continue;
                                }
                                // The child's prefix is this key plus '/', so a Tab under //Ribbon
                                // gets //Ribbon/Tab.
                                var nestedResult = RecursiveElementAnalyser(result.XPathLikeKey + "/", itemElem, flatList);
                                result.Elements.Add(nestedResult);
                            }
                            else
                            {
                                XmlSchemaChoice itemChoice = item as XmlSchemaChoice;//xsd匹配多个元素
                                if (itemChoice != null)
                                {
                                    foreach (var value in itemChoice.Items)
                                    {
                                        var itemElement = value as XmlSchemaElement;
                                        if (itemElement != null)
                                        {
                                            if (itemElement.Name == "zuixuanminzufeng")//代码中的模板名称不可取
                                            {
                                                continue;
                                            }
                                            if (ancestors.Contains(itemElement))
                                            {
                                                continue;
                                            }
                                            var nestedResult = RecursiveElementAnalyser(result.XPathLikeKey + "/", itemElement, flatList);
                                            result.Elements.Add(nestedResult);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    finally
                    {
                        if (added)
                        {
                            ancestors.Remove(element);
                        }
                    }
                }
            }

            // The entry is added after the recursive calls, so the flat list is in post-order,
            // with children before their parent.
            flatList.Add(result);

            return result;
        }
    }
}
