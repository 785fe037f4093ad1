/*
 * Reads a bundle definition XML file into a BundleDefinitionBase. Parse gets a wrapper from the
 * injected provider, loads the file with a size cap, the schema path and DTD processing
 * prohibited, and binds the document namespace to the prefix "p" that every XPath constant below
 * uses. The same wrapper and namespace manager then go to four private parsers in turn: blocked
 * extensions, packages, custom burn variables and localization. Their results are combined into
 * one object. Missing optional sections give empty collections. A missing Localization or Locales
 * element, a missing required attribute, an unknown type string or a malformed boolean, number or
 * version throws, and the whole parse is abandoned.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Xml;
using CommonUtils.OsDebugLog;
using CommonUtils.OsFiles.XmlDocumentWrapper;
using BRIVIRIO.Common.Config.Data;
using BRIVIRIO.Common.CustomBAConfig.Data;
using BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables;
using BRIVIRIO.Common.CustomBAConfig.Data.Localization;

namespace BRIVIRIO.Common.Config
{
    /// <summary>
    /// Base for bundle definition parsers. XmlNamespace and Parse are both virtual, so a derived
    /// parser can change the expected namespace or replace the parsing flow.
    /// </summary>
    public abstract class BundleDefinitionParserBase : IBundleDefinitionParserBase
    {
        /// <summary>
        /// Set only by the constructor. Parse asks it for a document wrapper at the start of every
        /// call.
        /// </summary>
        protected IXmlDocumentWrapperProvider _xmlDocumentWrapperProvider;

        /// <summary>
        /// 1048576 is 1024 * 1024. Parse passes it to Load as the size limit for the definition
        /// file.
        /// </summary>
        protected const int MAX_XML_SIZE = 1048576;
        internal const string XML_NAMESPACE = "https://intel.com/WirelessTools/BRIVIRIO/BundleDefinitionSchema";
        /// <summary>
        /// Paths that start with "/" are evaluated from the document root. The "./" paths further
        /// down are evaluated relative to a parent node that was selected first.
        /// </summary>
        internal const string XML_PATH_BUNDLE_DEFINITION = @"/p:BRIVIRIOBundleDefinition";
        internal const string XML_PATH_LOCALIZATION = @"/p:BRIVIRIOBundleDefinition/p:Localization";
        internal const string XML_PATH_LOCALES = @"/p:BRIVIRIOBundleDefinition/p:Localization/p:Locales";
        internal const string XML_PATH_LOCALE = @"./p:Locale";
        internal const string XML_PATH_EULA = @"/p:BRIVIRIOBundleDefinition/p:Localization/p:EULA";
        internal const string XML_PATH_LICENSE = @"./p:License";
        internal const string XML_PATH_BLOCKED_EXTENSIONS = @"/p:BRIVIRIOBundleDefinition/p:BlockedExtensions";
        internal const string XML_PATH_EXTENSION_ID = @"./p:ExtensionId";
        internal const string XML_PATH_PACKAGES = @"/p:BRIVIRIOBundleDefinition/p:Packages";
        internal const string XML_PATH_PACKAGE = @"./p:Package";
        internal const string XML_PATH_INF = @"./p:INF";
        internal const string XML_PATH_MSI_FEATURE = @"./p:MsiFeature";
        internal const string XML_PATH_CUSTOM_BURN_VARIABLES = @"/p:BRIVIRIOBundleDefinition/p:CustomBurnVariables";
        internal const string XML_PATH_VARIABLE = @"./p:Variable";
        /// <summary>
        /// Attribute names are looked up through the Attributes indexer, which returns null when
        /// the attribute is absent. Any attribute whose Value is read without a null check is
        /// therefore required, and leaving it out raises a NullReferenceException.
        /// </summary>
        internal const string XML_ATTRIBUTE_ID = "Id";
        internal const string XML_ATTRIBUTE_NAME = "Name";
        internal const string XML_ATTRIBUTE_VALUE = "Value";
        internal const string XML_ATTRIBUTE_DISPLAY_NAME = "DisplayName";
        internal const string XML_ATTRIBUTE_DESCRIPTION = "Description";
        internal const string XML_ATTRIBUTE_SOURCE_PATH = "SourcePath";
        internal const string XML_ATTRIBUTE_SOURCE_FILE = "SourceFile";
        internal const string XML_ATTRIBUTE_TARGET_PATH = "TargetPath";
        internal const string XML_ATTRIBUTE_CLEAN_INSTALL = "CleanInstall";
        internal const string XML_ATTRIBUTE_MAIN_INF = "MainINF";
        internal const string XML_ATTRIBUTE_IS_EXTENSION = "IsExtension";
        internal const string XML_ATTRIBUTE_SHOW_VERSION = "ShowVersion";
        internal const string XML_ATTRIBUTE_SHOW_IN_SUMMARY = "ShowInSummary";
        internal const string XML_ATTRIBUTE_PER_MACHINE = "PerMachine";
        internal const string XML_ATTRIBUTE_INSTALL_DEP = "InstallDependencies";
        internal const string XML_ATTRIBUTE_TYPE = "Type";
        internal const string XML_ATTRIBUTE_LOCALIZATION = "Localization";
        internal const string XML_ATTRIBUTE_DEFAULT_CULTURE_ID = "DefaultCultureId";
        internal const string XML_ATTRIBUTE_XML_FILE = "XmlFile";
        internal const string XML_ATTRIBUTE_IS_PRIMARY = "IsPrimary";
        internal const string XML_ATTRIBUTE_RTF_FILE = "RtfFile";
        internal const string XML_ATTRIBUTE_IS_OPTIONAL = "IsOptional";
        internal const string XML_ATTRIBUTE_IS_SELECTED = "IsSelected";
        internal const string XML_ATTRIBUTE_FEATURES_EXPANDED = "FeaturesExpanded";
        internal const string XML_ATTRIBUTE_UNINSTALL_ENABLED = "UninstallEnabled";
        /// <summary>
        /// Type values are matched with == and switch, so the match is case-sensitive: "msi" or
        /// "string" is rejected as an invalid type.
        /// </summary>
        internal const string XML_VALUE_STRING = "String";
        internal const string XML_VALUE_SECURE_STRING = "SecureString";
        internal const string XML_VALUE_NUMERIC = "Numeric";
        internal const string XML_VALUE_VERSION = "Version";
        internal const string XML_VALUE_MSI = "MSI";
        internal const string XML_VALUE_MSIX = "MSIX";
        internal const string XML_VALUE_EXE = "EXE";
        internal const string XML_VALUE_INF = "INF";
        internal const string XML_VALUE_BUNDLE = "Bundle";

        /// <summary>
        /// Parse uses this value both when loading the document and when binding the "p" prefix, so
        /// an override changes both together.
        /// </summary>
        protected virtual string XmlNamespace => XML_NAMESPACE;

        /// <summary>
        /// The provider is stored without a null check, so a null provider only fails when Parse
        /// first calls it.
        /// </summary>
        public BundleDefinitionParserBase(IXmlDocumentWrapperProvider xmlDocumentWrapperProvider)
        {
            _xmlDocumentWrapperProvider = xmlDocumentWrapperProvider;
        }

        /// <summary>
        /// The four section parsers all read the same loaded document. They run in a fixed order,
        /// and an exception in any of them stops Parse before a result is built, so a partial
        /// definition is never returned.
        /// </summary>
        public virtual BundleDefinitionBase Parse(string bundleDefinitionXmlPath, string bundleDefinitionSchemaPath)
        {
            Logger.Instance.Log(LogLevel.Info, "Parsing BundleDefinition...");

            IXmlDocumentWrapper xmlDocumentWrapper = _xmlDocumentWrapperProvider.GetXmlDocumentWrapper();
            // The document must be loaded before GetNameTable is called, because the namespace
            // manager below is built from this document's name table.
            xmlDocumentWrapper.Load(bundleDefinitionXmlPath, MAX_XML_SIZE, XmlNamespace,
                                    bundleDefinitionSchemaPath, DtdProcessing.Prohibit);
            XmlNamespaceManager namespaceManager = new XmlNamespaceManager(xmlDocumentWrapper.GetNameTable());
            // Without this binding, every "p:" XPath would fail with an undefined-prefix error
            // instead of matching nodes.
            namespaceManager.AddNamespace("p", XmlNamespace);

            List<string> blockedExtensions = ParseBlockedExtensions(xmlDocumentWrapper, namespaceManager);
            Dictionary<string, BDPackage> packages = ParsePackages(xmlDocumentWrapper, namespaceManager);
            List<ICustomBurnVariable> customBurnVariables = ParseCustomBurnVariables(xmlDocumentWrapper, namespaceManager);
            LocalizationInfo localizationInfo = ParseLocalizationInfo(xmlDocumentWrapper, namespaceManager);

            BundleDefinitionBase bundleDefinitionData = new BundleDefinitionBase()
            {
                BlockedExtensions = blockedExtensions,
                Packages = packages,
                CustomBurnVariables = customBurnVariables,
                LocalizationInfo = localizationInfo
            };

            Logger.Instance.Log(LogLevel.Info, "Finished parsing BundleDefinition");
            return bundleDefinitionData;
        }

        /// <summary>
        /// Localization and its Locales child are mandatory. The EULA section is optional.
        /// </summary>
        private LocalizationInfo ParseLocalizationInfo(IXmlDocumentWrapper xmlDocumentWrapper,
                                                       XmlNamespaceManager namespaceManager)
        {
            LocalizationInfo localizationInfo = new LocalizationInfo();

            XmlNode localizationNode = xmlDocumentWrapper.SelectSingleNode(XML_PATH_LOCALIZATION, namespaceManager);
            // A missing element is reported as ArgumentNullException carrying the node's name, so
            // callers see that exception type rather than an XmlException.
            if (localizationNode == null)
                throw new ArgumentNullException("localizationNode");

            // Lower-casing makes the default culture comparable with the Locales keys, which are
            // lower-cased the same way. For example, "en-US" becomes "en-us".
            localizationInfo.DefaultCultureId = localizationNode.Attributes[XML_ATTRIBUTE_DEFAULT_CULTURE_ID].Value.ToLower();

            XmlNode localesNode = xmlDocumentWrapper.SelectSingleNode(XML_PATH_LOCALES, namespaceManager);
            if (localesNode == null)
                throw new ArgumentNullException("localesNode");

            localizationInfo.Locales = new Dictionary<string, LocaleInfo>();

            // Every Locale child must have Id, XmlFile and IsPrimary attributes. IsPrimary must be
            // "true" or "false" in any letter case, or bool.Parse throws.
            foreach (XmlNode localeNode in localesNode.SelectNodes(XML_PATH_LOCALE, namespaceManager))
            {
                LocaleInfo localeInfo = new LocaleInfo()
                {
                    Id = localeNode.Attributes[XML_ATTRIBUTE_ID].Value.ToLower(),
                    XmlFile = localeNode.Attributes[XML_ATTRIBUTE_XML_FILE].Value,
                    IsPrimary = bool.Parse(localeNode.Attributes[XML_ATTRIBUTE_IS_PRIMARY].Value)
                };
                // Dictionary.Add throws on a duplicate key. Because Ids are lower-cased first,
                // "EN-us" and "en-US" collide.
                localizationInfo.Locales.Add(localeInfo.Id, localeInfo);
            }

            // When there is no EULA element, Licenses is never assigned here and keeps whatever
            // LocalizationInfo starts with.
            XmlNode eulaNode = xmlDocumentWrapper.SelectSingleNode(XML_PATH_EULA, namespaceManager);
            if (eulaNode != null)
            {
                localizationInfo.Licenses = new Dictionary<string, LicenseInfo>();
                foreach (XmlNode licenseNode in eulaNode.SelectNodes(XML_PATH_LICENSE, namespaceManager))
                {
                    LicenseInfo licenseInfo = new LicenseInfo()
                    {
                        Id = licenseNode.Attributes[XML_ATTRIBUTE_ID].Value.ToLower(),
                        RtfFile = licenseNode.Attributes[XML_ATTRIBUTE_RTF_FILE].Value
                    };
                    // Duplicate license Ids throw here, with the same case folding as for locales.
                    localizationInfo.Licenses.Add(licenseInfo.Id, licenseInfo);
                }
            }

            return localizationInfo;
        }

        /// <summary>
        /// Returns an empty list when the BlockedExtensions section is absent. Each ExtensionId's
        /// text is added exactly as written, without trimming or removing duplicates.
        /// </summary>
        private List<string> ParseBlockedExtensions(IXmlDocumentWrapper xmlDocumentWrapper, XmlNamespaceManager namespaceManager)
        {
            List<string> blockedExtensions = new List<string>();
            XmlNode blockedExtensionsNode = xmlDocumentWrapper.SelectSingleNode(XML_PATH_BLOCKED_EXTENSIONS, namespaceManager);
            if (blockedExtensionsNode != null)
            {
                foreach (XmlNode extensionIdNode in blockedExtensionsNode.SelectNodes(XML_PATH_EXTENSION_ID, namespaceManager))
                {
                    blockedExtensions.Add(extensionIdNode.InnerText);
                }
            }
            return blockedExtensions;
        }

        /// <summary>
        /// Builds one package object per Package element, picking the concrete class from the Type
        /// attribute, and returns them keyed by Id.
        /// </summary>
        private Dictionary<string, BDPackage> ParsePackages(IXmlDocumentWrapper xmlDocumentWrapper,
                                                            XmlNamespaceManager namespaceManager)
        {
            Dictionary<string, BDPackage> packages = new Dictionary<string, BDPackage>();
            XmlNode packagesNode = xmlDocumentWrapper.SelectSingleNode(XML_PATH_PACKAGES, namespaceManager);
            if (packagesNode != null)
            {
                foreach (XmlNode packageNode in packagesNode.SelectNodes(XML_PATH_PACKAGE, namespaceManager))
                {
                    BDPackage package;
                    // Type is required on every package.
                    string type = packageNode.Attributes[XML_ATTRIBUTE_TYPE].Value;

                    if (type == XML_VALUE_INF)
                    {
                        XmlAttribute isExtensionAttribute = packageNode.Attributes[XML_ATTRIBUTE_IS_EXTENSION];
                        // If IsExtension is absent or "false", the package is a plain INF package;
                        // "true" makes it an extension package. The casts to BDInfPackage below
                        // are applied to both kinds.
                        if (isExtensionAttribute == null)
                        {
                            package = new BDInfPackage();
                        }
                        else
                        {
                            if (bool.Parse(isExtensionAttribute.Value))
                            {
                                package = new BDInfExtensionPackage();
                            }
                            else
                            {
                                package = new BDInfPackage();
                            }
                        }

                        ((BDInfPackage)package).SourcePath = packageNode.Attributes[XML_ATTRIBUTE_SOURCE_PATH].Value;

                        // TargetPath is read only for extension packages. It must be set before
                        // the INF loop, which combines it with each INF path.
                        if (package is BDInfExtensionPackage)
                        {
                            ((BDInfExtensionPackage)package).TargetPath = packageNode.Attributes[XML_ATTRIBUTE_TARGET_PATH].Value;
                        }

                        // The optional flags UninstallEnabled and CleanInstall keep the package
                        // class defaults when their attributes are absent.
                        if (packageNode.Attributes[XML_ATTRIBUTE_UNINSTALL_ENABLED] != null)
                        {
                            ((BDInfPackage)package).UninstallEnabled = bool.Parse(packageNode.Attributes[XML_ATTRIBUTE_UNINSTALL_ENABLED].Value);
                        }

                        if (packageNode.Attributes[XML_ATTRIBUTE_CLEAN_INSTALL] != null)
                        {
                            ((BDInfPackage)package).CleanInstall = bool.Parse(packageNode.Attributes[XML_ATTRIBUTE_CLEAN_INSTALL].Value);
                        }

                        ((BDInfPackage)package).MainINF = packageNode.Attributes[XML_ATTRIBUTE_MAIN_INF].Value;
                        ((BDInfPackage)package).InfFiles = new List<string>();
                        // An INF package must list at least one INF child. Otherwise parsing stops
                        // with an XmlException.
                        XmlNodeList infNodes = packageNode.SelectNodes(XML_PATH_INF, namespaceManager);
                        if (infNodes.Count == 0)
                        {
                            throw new XmlException("There are no INF files listed in BundleDefinition");
                        }
                        foreach (XmlNode infNode in infNodes)
                        {
                            string infFile;
                            if (package is BDInfExtensionPackage)
                            {
                                // Path.Combine joins the target folder and the INF path:
                                // TargetPath "C:\Drv" and SourcePath "a.inf" give "C:\Drv\a.inf".
                                // If SourcePath is already rooted, Path.Combine returns it
                                // unchanged.
                                infFile = System.IO.Path.Combine(((BDInfExtensionPackage)package).TargetPath,
                                                                 infNode.Attributes[XML_ATTRIBUTE_SOURCE_PATH].Value);
                            }
                            else
                            {
                                infFile = infNode.Attributes[XML_ATTRIBUTE_SOURCE_PATH].Value;
                            }

                            ((BDInfPackage)package).InfFiles.Add(infFile);
                        }
                    }
                    else if (type == XML_VALUE_MSI)
                    {
                        package = new BDMsiPackage();
                        ((BDMsiPackage)package).MsiFeatures = new List<BDMsiFeature>();

                        // FeaturesExpanded is optional and keeps the class default when absent.
                        if (packageNode.Attributes[XML_ATTRIBUTE_FEATURES_EXPANDED] != null)
                        {
                            ((BDMsiPackage)package).FeaturesExpanded = bool.Parse(packageNode.Attributes[XML_ATTRIBUTE_FEATURES_EXPANDED].Value);
                        }

                        // An MSI package may list no features at all, and then MsiFeatures is left
                        // empty. Each feature requires Id and DisplayName.
                        foreach (XmlNode msiFeatureNode in packageNode.SelectNodes(XML_PATH_MSI_FEATURE, namespaceManager))
                        {
                            BDMsiFeature feature = new BDMsiFeature()
                            {
                                Id = msiFeatureNode.Attributes[XML_ATTRIBUTE_ID].Value,
                                DisplayName = msiFeatureNode.Attributes[XML_ATTRIBUTE_DISPLAY_NAME].Value,
                            };
                            // Without IsOptional, the BDMsiFeature default of true applies.
                            if (msiFeatureNode.Attributes[XML_ATTRIBUTE_IS_OPTIONAL] != null)
                            {
                                feature.IsOptional = bool.Parse(msiFeatureNode.Attributes[XML_ATTRIBUTE_IS_OPTIONAL].Value);
                            }
                            // A required feature is always selected, and its IsSelected attribute
                            // is ignored. An optional feature is selected only when IsSelected is
                            // given as true; otherwise it keeps the default of false. For example,
                            // IsOptional="false" with IsSelected="false" still yields IsSelected
                            // true.
                            if (feature.IsOptional)
                            {
                                if (msiFeatureNode.Attributes[XML_ATTRIBUTE_IS_SELECTED] != null)
                                {
                                    feature.IsSelected = bool.Parse(msiFeatureNode.Attributes[XML_ATTRIBUTE_IS_SELECTED].Value);
                                }
                            }
                            else
                            {
                                feature.IsSelected = true;
                            }
                            ((BDMsiPackage)package).MsiFeatures.Add(feature);
                        }
                    }
                    else if (type == XML_VALUE_MSIX)
                    {
                        package = new BDMsixPackage();
                        ((BDMsixPackage)package).SourcePath = packageNode.Attributes[XML_ATTRIBUTE_SOURCE_PATH].Value;
                        ((BDMsixPackage)package).SourceFile = packageNode.Attributes[XML_ATTRIBUTE_SOURCE_FILE].Value;
                        // MSIX packages require SourcePath and SourceFile. UninstallEnabled,
                        // PerMachine and InstallDependencies are optional and keep the class
                        // defaults when absent.
                        if (packageNode.Attributes[XML_ATTRIBUTE_UNINSTALL_ENABLED] != null)
                        {
                            ((BDMsixPackage)package).UninstallEnabled = bool.Parse(packageNode.Attributes[XML_ATTRIBUTE_UNINSTALL_ENABLED].Value);
                        }
                        XmlAttribute perMachineAttribute = packageNode.Attributes[XML_ATTRIBUTE_PER_MACHINE];
                        if (perMachineAttribute != null)
                        {
                            ((BDMsixPackage)package).PerMachine = bool.Parse(perMachineAttribute.Value);
                        }
                        XmlAttribute installDepAttribute = packageNode.Attributes[XML_ATTRIBUTE_INSTALL_DEP];
                        if (installDepAttribute != null)
                        {
                            ((BDMsixPackage)package).InstallDependencies = bool.Parse(installDepAttribute.Value);
                        }
                    }
                    else if (type == XML_VALUE_EXE)
                    {
                        package = new BDExePackage();
                    }
                    else if (type == XML_VALUE_BUNDLE)
                    {
                        package = new BDBundledPackage();
                    }
                    else
                    {
                        // Any Type other than the five recognised values stops the whole parse.
                        // EXE and Bundle packages get only the common attributes that follow.
                        throw new ArgumentException("Invalid package type: " + type);
                    }

                    package.Id = packageNode.Attributes[XML_ATTRIBUTE_ID].Value;
                    package.DisplayName = packageNode.Attributes[XML_ATTRIBUTE_DISPLAY_NAME].Value;
                    package.Description = packageNode.Attributes[XML_ATTRIBUTE_DESCRIPTION].Value;
                    // Id, DisplayName and Description just above are required for every type.
                    // ShowVersion, ShowInSummary and IsOptional are optional and keep the package
                    // class defaults when absent.
                    XmlAttribute showVersionAttribute = packageNode.Attributes[XML_ATTRIBUTE_SHOW_VERSION];
                    if (showVersionAttribute != null)
                    {
                        package.ShowVersion = bool.Parse(showVersionAttribute.Value);
                    }
                    XmlAttribute showInSummaryAttribute = packageNode.Attributes[XML_ATTRIBUTE_SHOW_IN_SUMMARY];
                    if (showInSummaryAttribute != null)
                    {
                        package.ShowInSummary = bool.Parse(showInSummaryAttribute.Value);
                    }

                    if (packageNode.Attributes[XML_ATTRIBUTE_IS_OPTIONAL] != null)
                    {
                        package.IsOptional = bool.Parse(packageNode.Attributes[XML_ATTRIBUTE_IS_OPTIONAL].Value);
                    }

                    // Package Ids are not lower-cased, so keys are case-sensitive. An exact
                    // duplicate Id throws ArgumentException.
                    packages.Add(package.Id, package);
                }
            }
            return packages;
        }

        /// <summary>
        /// Returns an empty list when the CustomBurnVariables section is absent. Otherwise it
        /// creates one typed variable per Variable element, in document order.
        /// </summary>
        private List<ICustomBurnVariable> ParseCustomBurnVariables(IXmlDocumentWrapper xmlDocumentWrapper, XmlNamespaceManager namespaceManager)
        {
            List<ICustomBurnVariable> customBurnVariables = new List<ICustomBurnVariable>();
            XmlNode customBurnVariablesNode = xmlDocumentWrapper.SelectSingleNode(XML_PATH_CUSTOM_BURN_VARIABLES, namespaceManager);
            if (customBurnVariablesNode != null)
            {
                foreach (XmlNode burnVariableNode in customBurnVariablesNode.SelectNodes(XML_PATH_VARIABLE, namespaceManager))
                {
                    ICustomBurnVariable burnVariable;
                    // Value and Type are required for every variable, whatever its type.
                    string variableValueString = burnVariableNode.Attributes[XML_ATTRIBUTE_VALUE].Value;
                    string variableType = burnVariableNode.Attributes[XML_ATTRIBUTE_TYPE].Value;
                    switch (variableType)
                    {
                        // String variables keep the text unchanged and are the only type that
                        // reads a Localization attribute.
                        case XML_VALUE_STRING:
                            burnVariable = new CustomBurnVariableString()
                            {
                                Value = variableValueString
                            };
                            XmlAttribute localizationAttribute = burnVariableNode.Attributes[XML_ATTRIBUTE_LOCALIZATION];
                            if (localizationAttribute == null)
                            {
                                // default value if not specified
                                ((CustomBurnVariableString)burnVariable).Localization = false;
                            }
                            else
                            {
                                ((CustomBurnVariableString)burnVariable).Localization = bool.Parse(localizationAttribute.Value);
                            }
                            break;
                        // The value is copied into a new SecureString one character at a time. An
                        // empty Value gives an empty SecureString.
                        case XML_VALUE_SECURE_STRING:
                            burnVariable = new CustomBurnVariableSecureString()
                            {
                                Value = new SecureString()
                            };
                            foreach (char c in variableValueString)
                                ((CustomBurnVariableSecureString)burnVariable).Value.AppendChar(c);
                            break;
                        // long.Parse throws FormatException for text that is not an integer. It
                        // throws OverflowException outside the Int64 range, for example
                        // "9223372036854775808".
                        case XML_VALUE_NUMERIC:
                            burnVariable = new CustomBurnVariableNumeric()
                            {
                                Value = long.Parse(variableValueString)
                            };
                            break;
                        // Version.Parse needs two to four numeric components: "1.2.3" parses,
                        // while "1" throws.
                        case XML_VALUE_VERSION:
                            burnVariable = new CustomBurnVariableVersion()
                            {
                                Value = Version.Parse(variableValueString)
                            };
                            break;
                        // Unknown or differently cased type names stop the whole parse.
                        default:
                            throw new ArgumentException("Invalid custom variable type: " + variableType);
                    }

                    // Name is set after the switch so every variable type gets it, and it is
                    // required. Duplicate names are not checked, and both entries are kept.
                    burnVariable.Name = burnVariableNode.Attributes[XML_ATTRIBUTE_NAME].Value;
                    customBurnVariables.Add(burnVariable);
                }
            }
            return customBurnVariables;
        }
    }
}
