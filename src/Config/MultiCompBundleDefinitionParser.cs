using CommonUtils.OsFiles.XmlDocumentWrapper;
using BRIVIRIO.Common.Config.Data;

namespace BRIVIRIO.Common.Config
{
    /// <summary>
    /// Uses the base parsing and namespace unchanged.
    /// </summary>
    public class MultiCompBundleDefinitionParser : BundleDefinitionParserBase
    {
        public MultiCompBundleDefinitionParser(IXmlDocumentWrapperProvider xmlDocumentWrapperProvider) : base(xmlDocumentWrapperProvider)
        {
        }
    }
}
