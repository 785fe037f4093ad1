// Stands in for the outside CommonUtils library: only the members that src/ calls.
namespace CommonUtils.OsFiles.XmlDocumentWrapper;

using System.Xml;

public interface IXmlDocumentWrapper
{
    void Load(string xmlPath, int maxSize, string xmlNamespace, string schemaPath, DtdProcessing dtdProcessing);

    XmlNameTable GetNameTable();

    XmlNode SelectSingleNode(string xpath, XmlNamespaceManager namespaceManager);
}
