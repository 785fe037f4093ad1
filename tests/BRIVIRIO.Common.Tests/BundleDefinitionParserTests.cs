/*
 * xUnit tests that run both parsers over the shipped sample and over small definitions written to
 * a temporary file. They check what each parser reads and which exception it throws for each
 * refused input. xUnit creates a new instance for every test, so each test gets its own file from
 * Path.GetTempFileName; WriteDefinition overwrites that file and Dispose deletes it afterwards.
 */
namespace BRIVIRIO.Common.Tests;

using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using BRIVIRIO.Common.Config;
using BRIVIRIO.Common.Config.Data;
using BRIVIRIO.Common.CustomBAConfig.Data;
using BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables;
using CommonUtils.OsFiles.XmlDocumentWrapper;
using Xunit;

public class BundleDefinitionParserTests : IDisposable
{
    /// <summary>
    /// This minimal localization block is appended to most bodies, so a refused case fails for a
    /// reason other than missing localization. Its culture is written as 'en-US', while the tests
    /// expect the lower-case key 'en-us'.
    /// </summary>
    private const string LOCALIZATION = "<Localization DefaultCultureId='en-US'><Locales><Locale Id='en-US' XmlFile='en.wxl' IsPrimary='true'/></Locales></Localization>";

    private static readonly string SchemaPath = Path.Combine(AppContext.BaseDirectory, "BundleDefinition.xsd");
    private static readonly string SamplePath = Path.Combine(AppContext.BaseDirectory, "BundleDefinition.xml");

    /// <summary>
    /// GetTempFileName creates an empty file at once, so the path exists before WriteDefinition
    /// fills it.
    /// </summary>
    private readonly string _path = Path.GetTempFileName();

    public void Dispose() => File.Delete(_path);

    private string WriteDefinition(string prolog, string body)
    {
        // The body is wrapped in a root element in the schema's namespace. The prolog sits between
        // the XML declaration and that root, which is where the DOCTYPE case puts its declaration.
        File.WriteAllText(_path, $"<?xml version='1.0'?>{prolog}<BRIVIRIOBundleDefinition xmlns='https://intel.com/WirelessTools/BRIVIRIO/BundleDefinitionSchema'>{body}</BRIVIRIOBundleDefinition>");
        return _path;
    }

    [Fact]
    public void BundleDefinitionParserReadsTheSampleWithItsInstallationModes()
    {
        // Assert.IsType demands exactly BundleDefinition, so the default parser must return the
        // type that carries installation modes.
        using var definition = Assert.IsType<BundleDefinition>(new BundleDefinitionParser(new XmlDocumentWrapperProvider()).Parse(SamplePath, SchemaPath));

        Assert.Equal(["Legacy.Extension"], definition.BlockedExtensions);
        var driver = Assert.IsType<BDInfPackage>(definition.Packages["WifiDriver"]);
        Assert.Equal(["netwifi.inf", "netwifi_aux.inf"], driver.InfFiles);
        Assert.Equal(("Drivers/Wifi", "netwifi.inf", true, false, true), (driver.SourcePath, driver.MainINF, driver.CleanInstall, driver.IsOptional, driver.ShowVersion));
        var extension = Assert.IsType<BDInfExtensionPackage>(definition.Packages["WifiExtension"]);
        // The extension's INF file is expected as a platform-combined path under its folder, while
        // the driver's INF names stay bare.
        Assert.Equal([Path.Combine("Extensions", "wifiext.inf")], extension.InfFiles);
        Assert.False(extension.UninstallEnabled);
        var msi = Assert.IsType<BDMsiPackage>(definition.Packages["Software"]);
        Assert.True(msi.FeaturesExpanded);
        Assert.Equal([("Core", false, true), ("Diagnostics", true, false)], msi.MsiFeatures.Select(f => (f.Id, f.IsOptional, f.IsSelected)));
        var msix = Assert.IsType<BDMsixPackage>(definition.Packages["Companion"]);
        Assert.Equal(("Apps", "companion.msix", true, true, false), (msix.SourcePath, msix.SourceFile, msix.PerMachine, msix.InstallDependencies, msix.ShowInSummary));
        Assert.IsType<BDExePackage>(definition.Packages["Runtime"]);
        Assert.IsType<BDBundledPackage>(definition.Packages["Prerequisites"]);

        var variables = definition.CustomBurnVariables;
        Assert.Equal(["ProductName", "ServiceKey", "RetryCount", "MinimumOsVersion"], variables.Select(v => v.Name));
        Assert.True(Assert.IsType<CustomBurnVariableString>(variables[0]).Localization);
        Assert.Equal(8, Assert.IsType<CustomBurnVariableSecureString>(variables[1]).Value.Length);
        Assert.Equal(3, Assert.IsType<CustomBurnVariableNumeric>(variables[2]).Value);
        Assert.Equal(new Version(10, 0, 19041), Assert.IsType<CustomBurnVariableVersion>(variables[3]).Value);

        // Culture ids are expected in lower case even where the sample may write them otherwise,
        // and the locale keys keep document order.
        Assert.Equal("en-us", definition.LocalizationInfo.DefaultCultureId);
        Assert.Equal(["en-us", "de-de"], definition.LocalizationInfo.Locales.Keys);
        Assert.Equal("Licenses/en-US.rtf", definition.LocalizationInfo.Licenses["en-us"].RtfFile);

        Assert.Equal("Full", definition.DefaultInstallationMode);
        Assert.Equal(["Full", "DriverOnly"], definition.InstallationModes.Select(m => m.Id));
        var full = definition.InstallationModes[0].Packages;
        // In the Full mode only Software carries optional features, here Diagnostics. Companion is
        // expected as a plain InstallationModePackage.
        Assert.Equal(["Diagnostics"], Assert.IsType<InstallationModeMsiPackage>(full["Software"]).MsiOptionalFeatures);
        Assert.IsType<InstallationModePackage>(full["Companion"]);
    }

    [Fact]
    public void MultiCompParserReadsADefinitionWithoutInstallationModes()
    {
        string path = WriteDefinition("", "<Packages><Package Id='Runtime' Type='EXE' DisplayName='R' Description='D'/></Packages>" + LOCALIZATION);

        using var definition = new MultiCompBundleDefinitionParser(new XmlDocumentWrapperProvider()).Parse(path, SchemaPath);

        // The multi-comp parser accepts a definition with no installation modes and returns
        // something other than BundleDefinition.
        Assert.IsNotType<BundleDefinition>(definition);
        Assert.IsType<BDExePackage>(Assert.Single(definition.Packages.Values));
        Assert.Equal("en-us", Assert.Single(definition.LocalizationInfo.Locales.Keys));
    }

    /// <summary>
    /// Each case pairs a refused document with the exact exception expected. An unknown element
    /// fails schema validation, and a DOCTYPE fails as an XmlException. A lower-case 'msi' package
    /// type and a 'Bool' variable type give an ArgumentException. An empty body, or localization
    /// alone, gives an ArgumentNullException.
    /// </summary>
    [Theory]
    [InlineData("", "<Unknown/>" + LOCALIZATION, typeof(XmlSchemaValidationException))]
    [InlineData("<!DOCTYPE BRIVIRIOBundleDefinition>", LOCALIZATION, typeof(XmlException))]
    [InlineData("", "<Packages><Package Id='p' Type='msi' DisplayName='d' Description='d'/></Packages>" + LOCALIZATION, typeof(ArgumentException))]
    [InlineData("", "<Packages><Package Id='p' Type='INF' DisplayName='d' Description='d' SourcePath='s' MainINF='a.inf'/></Packages>" + LOCALIZATION, typeof(XmlException))]
    [InlineData("", "", typeof(ArgumentNullException))]
    [InlineData("", LOCALIZATION, typeof(ArgumentNullException))]
    [InlineData("", "<CustomBurnVariables><Variable Name='v' Type='Bool' Value='1'/></CustomBurnVariables>" + LOCALIZATION, typeof(ArgumentException))]
    public void RefusedDefinitionsThrow(string prolog, string body, Type expected)
    {
        string path = WriteDefinition(prolog, body);

        // Assert.Throws needs exactly the expected type, not a subclass, and each case uses a
        // fresh parser.
        Assert.Throws(expected, () => new BundleDefinitionParser(new XmlDocumentWrapperProvider()).Parse(path, SchemaPath));
    }
}
