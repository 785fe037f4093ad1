/*
 * Concrete parser that passes the provider straight to the base and uses its parsing and namespace
 * unchanged.
 */
using CommonUtils.OsFiles.XmlDocumentWrapper;

namespace BRIVIRIO.Common.Config
{
    public class MultiCompBundleDefinitionParser : BundleDefinitionParserBase
    {
        public MultiCompBundleDefinitionParser(IXmlDocumentWrapperProvider xmlDocumentWrapperProvider) : base(xmlDocumentWrapperProvider)
        {
        }
    }
}
