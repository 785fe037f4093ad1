// Stands in for the outside CommonUtils library: only the members that src/ calls.
namespace CommonUtils.OsFiles.XmlDocumentWrapper;

using System.Xml;

/// <summary>
/// An XmlDocument loaded through a validating XmlReader.
/// </summary>
public class XmlDocumentWrapper : IXmlDocumentWrapper
{
    private readonly XmlDocument _document = new XmlDocument();

    /// <summary>
    /// Reads xmlPath with the given DtdProcessing (Prohibit makes a DOCTYPE throw XmlException),
    /// at most maxSize characters (more throws XmlException), validated against the schema at
    /// schemaPath for xmlNamespace (a violation throws XmlSchemaValidationException).
    /// </summary>
    public void Load(string xmlPath, int maxSize, string xmlNamespace, string schemaPath, DtdProcessing dtdProcessing)
    {
        var settings = new XmlReaderSettings
        {
            DtdProcessing = dtdProcessing,
            MaxCharactersInDocument = maxSize,
            ValidationType = ValidationType.Schema,
            XmlResolver = null,
        };
        settings.Schemas.Add(xmlNamespace, schemaPath);

        using (XmlReader reader = XmlReader.Create(xmlPath, settings))
        {
            _document.Load(reader);
        }
    }

    public XmlNameTable GetNameTable() => _document.NameTable;

    public XmlNode SelectSingleNode(string xpath, XmlNamespaceManager namespaceManager) => _document.SelectSingleNode(xpath, namespaceManager);
}
