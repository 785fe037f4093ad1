namespace BRIVIRIO.Common.Config;

using BRIVIRIO.Common.Config.Data;

/// <summary>
/// Interface for working with BundleDefinitionParser
/// </summary>
public interface IBundleDefinitionParserBase
{
    /// <summary>
    /// Parses the configuration Xml file
    /// </summary>
    /// <param name="bundleDefinitionXmlPath">Xml config file</param>
    /// <param name="bundleDefinitionSchemaPath">Xsd file that defines Xml config format</param>
    /// <returns>Bundle Definition data</returns>
    /// <remarks>
    /// Throws all exceptions raised during parsing
    /// </remarks>
    BundleDefinitionBase Parse(string bundleDefinitionXmlPath, string bundleDefinitionSchemaPath);
}
