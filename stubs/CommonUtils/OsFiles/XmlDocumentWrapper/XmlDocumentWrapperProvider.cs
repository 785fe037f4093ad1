// Stands in for the outside CommonUtils library: only the members that src/ calls.
namespace CommonUtils.OsFiles.XmlDocumentWrapper;

/// <summary>
/// Hands out a new wrapper on each call.
/// </summary>
public class XmlDocumentWrapperProvider : IXmlDocumentWrapperProvider
{
    public IXmlDocumentWrapper GetXmlDocumentWrapper() => new XmlDocumentWrapper();
}
