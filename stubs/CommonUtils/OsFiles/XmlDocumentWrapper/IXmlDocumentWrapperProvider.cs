// Stands in for the outside CommonUtils library: only the members that src/ calls.
namespace CommonUtils.OsFiles.XmlDocumentWrapper;

public interface IXmlDocumentWrapperProvider
{
    IXmlDocumentWrapper GetXmlDocumentWrapper();
}
