// The Shortcut attribute check, the shipped default text against the shipped schema, the Format
// command's indenting, and the generator's settings in an INI file.
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Pribemex.EvmeLin.WPFTools.Common.Control;
using Pribemex.EvmeLin.WPFTools.Common.Helper;
using Pribemex.EvmeLin.WPFTools.RibbonBarGenerator;
using Xunit;

public class RulesTests
{
    /// <summary>
    /// Accepted are modifiers joined by plus signs, in any case, order or spacing, before one key,
    /// a bare key, or the empty string; rejected are a trailing plus, a repeated modifier, a minus
    /// separator, F13 and Home.
    /// </summary>
    [Theory]
    [InlineData("Ctrl+S", true)]
    [InlineData("alt + shift + ctrl + F12", true)]
    [InlineData("Shift+Del", true)]
    [InlineData("F5", true)]
    [InlineData("", true)]
    [InlineData("Ctrl+", false)]
    [InlineData("Ctrl+Ctrl+S", false)]
    [InlineData("Ctrl-S", false)]
    [InlineData("F13", false)]
    [InlineData("Ctrl+Home", false)]
    public void ShortcutAttribute(string value, bool valid)
    {
        Assert.Equal(valid, ShortcutAttributeValidation.IsValidation(value));
    }

    /// <summary>
    /// Reads the whole text through a reader bound to RibbonBar.xsd and returns every validation
    /// message; an empty list means the text is valid.
    /// </summary>
    private static List<string> Validate(string xml)
    {
        var errors = new List<string>();
        var settings = new XsdReadSettings("RibbonBar.xsd").Settings;
        settings.ValidationEventHandler += (sender, e) => errors.Add(e.Message);
        using (var reader = XmlReader.Create(new StringReader(xml), settings))
        {
            // The empty loop body is enough, because reading to the end is what raises the
            // validation events.
            while (reader.Read())
            {
            }
        }
        return errors;
    }

    [Fact]
    public void DefaultText_IsValidAgainstTheSchema()
    {
        string demo = RibbonBarDemoRead.Load();

        Assert.StartsWith("<RibbonBar>", demo);
        Assert.Empty(Validate(demo));
        // Errors are collected rather than thrown, so an invalid text can be counted: this one
        // must give exactly one message.
        Assert.Single(Validate("<RibbonBar><Category Text=\"a\" Colour=\"red\"><Panel Text=\"p\"><Button Text=\"b\" /></Panel></Category></RibbonBar>"));
    }

    [Fact]
    public void Format_IndentsAndKeepsTheXmlDeclaration()
    {
        // Children are indented by two spaces, lines end with CRLF, the declaration keeps its own
        // first line, and nothing follows the closing root tag.
        Assert.Equal("<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n<RibbonBar>\r\n  <Category Text=\"a\" />\r\n</RibbonBar>",
            XmlHelper.FormatXmlText("<?xml version=\"1.0\" encoding=\"utf-8\"?><RibbonBar><Category Text=\"a\" /></RibbonBar>"));
    }

    [Fact]
    public void StringTables_AreFoundUnderTheNamesTheLangClassesUse()
    {
        Assert.Equal("RibbonBar Generator Editor", RibbonBarLang.NewTitleWindow);
        Assert.Equal("Help F1", RibbonBarLang.Help);
        Assert.NotEmpty(Pribemex.EvmeLin.WPFTools.Common.CommonLang.SaveFileDialogExists);
        Assert.NotEmpty(SearchReplaceLang.NoMatchesFoundText);
    }

    [Fact]
    public void IniSettings_RoundTrip()
    {
        // A unique name in the temp folder keeps runs apart, and the finally block deletes the
        // file even when an assertion fails.
        string file = Path.Combine(Path.GetTempPath(), "WPFToolsTests_" + System.Guid.NewGuid().ToString("N") + ".ini");
        try
        {
            // The Other section holds a key also named WordWrap, so the round trip shows that
            // sections keep their keys apart: Other's value stays 7.
            File.WriteAllLines(file, new[] { "[Other]", "WordWrap=7", "", "[RibbonBarXmlEdit]", "ShowLineNumbers=1" });
            var ini = new IniFileHelper(file);
            ini.WriteStingValue("RibbonBarXmlEdit", "WordWrap", "1");
            ini.WriteStingValue("RibbonBarXmlEdit", "ShowLineNumbers", "0");
            // The file has no New section, so this write must create it.
            ini.WriteStingValue("New", "DynamicInterval", "250");

            var again = new IniFileHelper(file);
            string wordWrap = "x", lineNumbers = "x", other = "x", interval = "x", missing = "default";
            again.ReadStringValue("RibbonBarXmlEdit", "WordWrap", ref wordWrap);
            again.ReadStringValue("RibbonBarXmlEdit", "ShowLineNumbers", ref lineNumbers);
            again.ReadStringValue("Other", "WordWrap", ref other);
            again.ReadStringValue("New", "DynamicInterval", ref interval);
            // An absent key leaves the ref argument unchanged, so its initial value acts as the
            // default.
            again.ReadStringValue("RibbonBarXmlEdit", "XmlCurrentDirectory", ref missing);
            Assert.Equal(new[] { "1", "0", "7", "250", "default" }, new[] { wordWrap, lineNumbers, other, interval, missing });
        }
        finally
        {
            File.Delete(file);
        }
    }
}
