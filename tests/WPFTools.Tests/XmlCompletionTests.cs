// The XML parsing that the editor's completion rests on, with the shipped ribbon schema: which
// elements enclose a caret, which part of a tag it is in, and what the schema offers there.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using Pribemex.EvmeLin.WPFTools.Common.Control;
using Xunit;

public class XmlCompletionTests
{
    /// <summary>
    /// The shipped schema is analysed once for the class, giving one model per element path, and
    /// the tests look entries up by that path.
    /// </summary>
    private static readonly List<XsdElementModel> Schema =
        XsdParser.AnalyseSchema(new XsdReadSettings("RibbonBar.xsd").Schemas);

    /// <summary>
    /// Parses as if the caret sat after the last character, which is where completion is asked for
    /// while typing.
    /// </summary>
    private static XmlElementInformation AtEnd(string xml)
    {
        return XmlHelper.GetFullParentElementPath(xml, xml.Length);
    }

    /// <summary>The schema entry for the enclosing elements, looked up by the key XsdParser builds.</summary>
    private static XsdElementModel EntryFor(XmlElementInformation information)
    {
        // Single fails unless exactly one entry matches; the key is "//" and the element names
        // joined by "/", for example //RibbonBar/Category.
        return Schema.Single(item => item.XPathLikeKey == "//" + information.Elements.ToString());
    }

    [Fact]
    public void ElementNameBeingTyped_OffersTheChildrenOfTheEnclosingElement()
    {
        // The unfinished tag <Pa is the caret's own segment, an element name, so the enclosing
        // path holds only RibbonBar and Category.
        var information = AtEnd("<RibbonBar>\r\n  <Category Text=\"Home\">\r\n    <Pa");

        Assert.Equal(ElementParseType.ElementName, information.CaretElementParse.ElementType);
        Assert.Equal("RibbonBar/Category", information.Elements.ToString());
        Assert.Equal(new[] { "Panel" }, EntryFor(information).Elements.Select(item => item.Name));
    }

    [Fact]
    public void SpaceInStartTag_OffersTheAttributesOfThatElement()
    {
        var information = AtEnd("<RibbonBar><Category Text=\"Home\"><Panel Text=\"P\"><Button ");

        Assert.Equal(XmlNodeParseType.Element, information.CaretXmlParse.NodeType);
        // The Button start tag has no closing bracket yet, and in that case EndOffset is -1.
        Assert.Equal(-1, information.CaretXmlParse.EndOffset);
        // After the trailing space the caret is in no segment, which is the case where attributes
        // are offered instead of names.
        Assert.Equal(ElementParseType.None, information.CaretElementParse.ElementType);
        var attributes = EntryFor(information).Attributes;
        Assert.Equal(new[] { "Clicked", "Enabled", "Image", "Shortcut", "Style", "Text" }, attributes.Select(item => item.Name).OrderBy(name => name));
        Assert.Equal("Event", attributes.Single(item => item.Name == "Clicked").DataType);
    }

    [Fact]
    public void EqualsAfterAttributeName_OffersTheEnumerationOfThatAttribute()
    {
        string xml = "<RibbonBar><Category Text=\"Home\"><Panel Text=\"P\"><Button Text=\"B\" Style=";
        var information = AtEnd(xml);

        XmlElementParse segment = information.CaretElementParse;
        Assert.Equal(ElementParseType.Attribute, segment.ElementType);
        // Right after "=" the caret counts as part of the attribute but not yet as its value, so
        // the name is read back to find the enumeration.
        Assert.False(segment.IsAttributeValue(xml.Length));
        var name = segment.GetAttributeName();
        Assert.Equal("Style", xml.Substring(name.Offset, name.Length));
        var style = EntryFor(information).Attributes.Single(item => item.Name == "Style");
        Assert.Equal(new[] { "Small", "Large" }, style.EnumItems.Select(item => item.Value));
    }

    [Fact]
    public void CaretInAttributeValue_GivesTheValueRange_AndOnItsNameDoesNot()
    {
        string xml = "<RibbonBar><Category Text=\"Home\"><Panel Text=\"P\" Image=\"a.png\" /></Category></RibbonBar>";
        // The +2 puts the caret inside a.png; the later +5 puts it just before the closing quote,
        // which still counts as inside the value.
        int caret = xml.IndexOf("a.png") + 2;
        var information = XmlHelper.GetFullParentElementPath(xml, caret);

        Assert.True(information.CaretElementParse.IsAttributeValue(caret));
        var value = information.CaretElementParse.GetAttributeValue();
        Assert.Equal("a.png", xml.Substring(value.Offset, value.Length));
        caret = xml.IndexOf("a.png") + 5;
        Assert.True(XmlHelper.GetFullParentElementPath(xml, caret).CaretElementParse.IsAttributeValue(caret));

        // The +2 lands between the "e" and the "x" of Text, which is on the attribute name.
        caret = xml.IndexOf("Text=\"P\"") + 2;
        information = XmlHelper.GetFullParentElementPath(xml, caret);
        Assert.True(information.CaretElementParse.IsAttributeName(caret));
        Assert.False(information.CaretElementParse.IsAttributeValue(caret));
    }

    [Fact]
    public void ClosedEmptyAndCommentedElements_DoNotEnclose()
    {
        // The declaration, the closed ApplicationButton, the commented-out <Category> and the
        // closed Category with its self-closed Panel must all be skipped.
        var information = AtEnd("<?xml version=\"1.0\"?><RibbonBar><ApplicationButton></ApplicationButton>"
            + "<!-- <Category> --><Category Text=\"a\"><Panel Text=\"p\" /></Category><Category Text=\"b\">");

        Assert.Equal("RibbonBar/Category", information.Elements.ToString());
    }

    [Fact]
    public void EmptyDocument_OffersTheRootOnly()
    {
        var information = AtEnd("<");

        // A bare "<" has no enclosing element and no segment, so only the schema's root entries
        // apply, and RibbonBar is the single root.
        Assert.True(information.IsEmpty);
        Assert.Equal(XmlNodeParseType.None, information.CaretXmlParse.NodeType);
        Assert.Null(information.CaretElementParse);
        Assert.Equal(new[] { "RibbonBar" }, Schema.Where(item => item.IsRoot).Select(item => item.Name));
    }

    [Fact]
    public void TextEndingInOpeningBracket_IsReadToTheEnd()
    {
        var parse = new XmlReadParse("<RibbonBar><Category Text=\"a\" /><");
        var types = new List<XmlNodeParseType>();
        while (parse.Read()) types.Add(parse.NodeType);

        // The trailing "<" is read as a last node of type None instead of ending the read early.
        Assert.Equal(new[] { XmlNodeParseType.Element, XmlNodeParseType.Element, XmlNodeParseType.None }, types.ToArray());
        Assert.Equal("RibbonBar", AtEnd("<RibbonBar><").Elements.ToString());
    }

    [Fact]
    public void SelfClosingElement_IsNamedWithoutItsSlash()
    {
        var parse = new XmlReadParse("<Panel/>");

        Assert.True(parse.Read());
        // The name stops before the "/", so a self-closing tag gives "Panel", not "Panel/".
        Assert.Equal("Panel", parse.GetElementName());
    }

    [Fact]
    public void OneLetterElementWithAttributes_IsSplitIntoSegments()
    {
        var parse = new XmlElementParse("a b=\"1\" c='2'/", 0);
        var segments = new List<string>();
        while (parse.Read() && segments.Count < 10) segments.Add(parse.ElementType + ":" + parse.Context);

        // Whitespace and the closing slash come back as None segments, and both quote styles are
        // kept exactly as written.
        Assert.Equal(new[] { "ElementName:a", "None: ", "Attribute:b=\"1\"", "None: ", "Attribute:c='2'", "None:/" }, segments);
    }

    [Fact]
    public void ElementAtCursor_IsTheStartTagHoldingThePosition()
    {
        string xml = "<Panel Text=\"p\"><Button Text=\"b\"/></Panel>";

        // The first slash lies inside the self-closed Button start tag, so that element is named;
        // a position inside the end tag </Panel> gives null.
        Assert.Equal("Button", XmlHelper.GetElementAtCursor(xml, xml.IndexOf('/')));
        Assert.Null(XmlHelper.GetElementAtCursor(xml, xml.LastIndexOf("Panel")));
    }

    [Fact]
    public void TypeThatHoldsItself_IsAnalysedOneLevelDeep()
    {
        var set = new XmlSchemaSet { XmlResolver = null };
        set.Add(null, XmlReader.Create(new StringReader(
            "<xs:schema xmlns:xs='http://www.w3.org/2001/XMLSchema'>" +
            "<xs:complexType name='Item'><xs:choice minOccurs='0' maxOccurs='unbounded'>" +
            "<xs:element name='Item' type='Item'/></xs:choice></xs:complexType>" +
            "<xs:element name='Root'><xs:complexType><xs:sequence><xs:element name='Item' type='Item'/></xs:sequence></xs:complexType></xs:element>" +
            "</xs:schema>")));
        set.Compile();

        var keys = XsdParser.AnalyseSchema(set).Select(item => item.XPathLikeKey);

        // Item can contain Item without limit, yet the analysis stops one level below the first
        // Item, and the entries come deepest first.
        Assert.Equal(new[] { "//Root/Item/Item", "//Root/Item", "//Root" }, keys);
    }
}
