/*
 * Builds the full bundle definition in two passes over the same XML file. The base parser's result
 * is read first, because the installation-mode pass looks up each referenced package id in its
 * Packages to decide whether the entry is an MSI package. The file is then loaded again, validated
 * against the schema with a size limit and DTDs prohibited. Its InstallationModes section is read
 * into a default mode id and a list of modes, and both are attached to a new BundleDefinition
 * built from the base result.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using BRIVIRIO.Common.Config.Data;
using BRIVIRIO.Common.CustomBAConfig.Data;

using CommonUtils.OsFiles.XmlDocumentWrapper;

namespace BRIVIRIO.Common.Config
{
    /// <summary>
    /// Parses the bundle definition, including its installation modes.
    /// </summary>
    public class BundleDefinitionParser : BundleDefinitionParserBase
    {
        /// <summary>
        /// Absolute XPath from the document root; the "p" prefix only resolves once it is
        /// registered on the namespace manager.
        /// </summary>
        internal const string XML_PATH_INSTALLATION_MODES = "/p:BRIVIRIOBundleDefinition/p:InstallationModes";

        internal const string XML_PATH_INSTALLATION_MODE = "./p:InstallationMode";

        internal const string XML_PATH_INSTALLATION_MODE_PACKAGE = "./p:InstallationModePackage";

        internal const string XML_PATH_INSTALLATION_MODE_MSI_OPTIONAL_FEATURE = "./p:MsiOptionalFeature";

        internal const string XML_ATTRIBUTE_DEFAULT = "Default";

        public BundleDefinitionParser(IXmlDocumentWrapperProvider xmlDocumentWrapperProvider) : base(xmlDocumentWrapperProvider)
        {
        }

        #region Public Methods

        /// <summary>
        /// Parse the bundle definition Xml based on the provided bundle definition Xml and schema
        /// </summary>
        /// <exception cref="ArgumentNullException">Throws an exception if certain mandatory values are not found in the config files</exception>
        public override BundleDefinitionBase Parse(string bundleDefinitionXmlPath, string bundleDefinitionSchemaPath)
        {
            // The base result is disposed when the block exits, including on the return path,
            // after the new BundleDefinition has been constructed from it.
            using (var bundleDefinition = base.Parse(bundleDefinitionXmlPath, bundleDefinitionSchemaPath))
            {
                var xmlDocumentWrapper = _xmlDocumentWrapperProvider.GetXmlDocumentWrapper();
                xmlDocumentWrapper.Load(bundleDefinitionXmlPath, MAX_XML_SIZE, XmlNamespace, bundleDefinitionSchemaPath, DtdProcessing.Prohibit);
                XmlNamespaceManager namespaceManager = new XmlNamespaceManager(xmlDocumentWrapper.GetNameTable());
                // Registers the prefix used by every XPath constant above; without it
                // SelectSingleNode and SelectNodes would fail on "p:".
                namespaceManager.AddNamespace("p", XmlNamespace);

                // Item1 is the default mode id taken from the Default attribute, and Item2 is the
                // parsed modes in document order.
                var installationModesTuple = ParseInstallationModes(xmlDocumentWrapper, namespaceManager, bundleDefinition);
                return new BundleDefinition(bundleDefinition)
                {
                    DefaultInstallationMode = installationModesTuple.Item1,
                    InstallationModes = installationModesTuple.Item2
                };
            }
        }

        #endregion

        #region Private Methods

        private Tuple<string, List<InstallationMode>> ParseInstallationModes(IXmlDocumentWrapper xmlDocumentWrapper, XmlNamespaceManager namespaceManager, BundleDefinitionBase bundleDefinition)
        {
            var installationModes = new List<InstallationMode>();
            var installationModesNode = xmlDocumentWrapper.SelectSingleNode(XML_PATH_INSTALLATION_MODES, namespaceManager);

            // A missing InstallationModes element is treated as a missing mandatory value; an
            // element with no InstallationMode children instead yields an empty list.
            if (installationModesNode == null)
            {
                throw new ArgumentNullException("installationModesNode");
            }

            foreach (XmlNode installationModeNode in installationModesNode.SelectNodes(XML_PATH_INSTALLATION_MODE, namespaceManager))
            {
                var installationMode = new InstallationMode
                {
                    Id = installationModeNode.Attributes[XML_ATTRIBUTE_ID].Value,
                    Packages = new Dictionary<string, InstallationModePackage>()
                };

                foreach (XmlNode packageNode in installationModeNode.SelectNodes(XML_PATH_INSTALLATION_MODE_PACKAGE, namespaceManager))
                {
                    InstallationModePackage installationModePackage;
                    string packageId = packageNode.Attributes[XML_ATTRIBUTE_ID].Value;

                    // The package id must be present in the base definition's Packages; the type
                    // of that entry, not anything in this node, decides whether optional features
                    // are read.
                    if (bundleDefinition.Packages[packageId] is BDMsiPackage) // if package is MSI
                    {
                        installationModePackage = new InstallationModeMsiPackage { MsiOptionalFeatures = new HashSet<string>() };
                        // Features are collected into a set, so two MsiOptionalFeature elements
                        // with text "A" leave a single "A".
                        foreach (XmlNode msiOptionalFeatureNode in packageNode.SelectNodes(XML_PATH_INSTALLATION_MODE_MSI_OPTIONAL_FEATURE, namespaceManager))
                        {
                            ((InstallationModeMsiPackage)installationModePackage).MsiOptionalFeatures.Add(msiOptionalFeatureNode.InnerText);
                        }
                    }
                    else
                    {
                        installationModePackage = new InstallationModePackage();
                    }
                    installationModePackage.Id = packageId;
                    // Dictionary.Add throws ArgumentException if the same package id appears twice
                    // within one mode.
                    installationMode.Packages.Add(packageId, installationModePackage);
                }

                installationModes.Add(installationMode);
            }

            // The Default attribute is read as-is and is not checked against the ids of the parsed
            // modes; if it is absent, reading Value throws NullReferenceException.
            return new Tuple<string, List<InstallationMode>>(installationModesNode.Attributes[XML_ATTRIBUTE_DEFAULT].Value, installationModes);
        }

        #endregion
    }
}
