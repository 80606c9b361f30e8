/*
 * Loads the schema that an XmlEditor checks and completes against. The rule names an embedded
 * resource of this assembly (the first whose name contains it, such as RibbonBar.xsd). Schemas is
 * the compiled set, and Settings the reader settings that validate a document against it.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;

namespace Pribemex.EvmeLin.WPFTools.Common.Control
{
    public class XsdReadSettings
    {
        public XsdReadSettings(string syntaxRule)
        {
            var assembly = Assembly.GetExecutingAssembly();
            string resourceName = assembly.GetManifestResourceNames().FirstOrDefault(item => item.IndexOf(syntaxRule) > -1);
            if (resourceName == null)
                throw new ArgumentException("No schema resource named " + syntaxRule);

            Schemas = new XmlSchemaSet { XmlResolver = null };
            using (var stream = assembly.GetManifestResourceStream(resourceName))
            using (var reader = XmlReader.Create(stream))
            {
                Schemas.Add(null, reader);
            }
            Schemas.Compile();

            Settings = new XmlReaderSettings
            {
                ValidationType = ValidationType.Schema,
                Schemas = Schemas,
                XmlResolver = null,
                DtdProcessing = DtdProcessing.Ignore
            };
            Settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
        }

        public XmlSchemaSet Schemas { get; private set; }

        public XmlReaderSettings Settings { get; private set; }
    }
}
