/*
 * xUnit tests for the definition data types: deep cloning, the copy constructor's handling of
 * unset collections, and how Dispose treats secure-string variables. Secure and Plain convert
 * between plain text and SecureString, so the tests can build secrets and read them back.
 */
namespace BRIVIRIO.Common.Tests;

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security;
using BRIVIRIO.Common.Config.Data;
using BRIVIRIO.Common.CustomBAConfig.Data;
using BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables;
using BRIVIRIO.Common.CustomBAConfig.Data.Localization;
using Xunit;

public class BundleDefinitionTests
{
    /// <summary>
    /// The SecureString is filled one character at a time and never made read-only, so it can still
    /// be disposed later.
    /// </summary>
    private static SecureString Secure(string text)
    {
        var secure = new SecureString();
        foreach (char c in text)
            secure.AppendChar(c);
        return secure;
    }

    private static string Plain(SecureString secure)
    {
        // The secret is copied into unmanaged Unicode memory, and the finally block zeroes and
        // frees that memory even if reading it throws.
        IntPtr pointer = Marshal.SecureStringToGlobalAllocUnicode(secure);
        try
        {
            return Marshal.PtrToStringUni(pointer);
        }
        finally
        {
            Marshal.ZeroFreeGlobalAllocUnicode(pointer);
        }
    }

    [Fact]
    public void DeepCloneKeepsTypesAndValuesAndOwnsItsCopies()
    {
        // Every collection and nested object holds at least one item, so a change made on the
        // clone can be checked against the original.
        var original = new BundleDefinition
        {
            BlockedExtensions = ["ext0"],
            Packages = new Dictionary<string, BDPackage>
            {
                ["ext"] = new BDInfExtensionPackage { Id = "ext", TargetPath = "Ext", SourcePath = "src", MainINF = "a.inf", InfFiles = ["Ext/a.inf"], UninstallEnabled = false },
                ["msi"] = new BDMsiPackage
                {
                    Id = "msi",
                    FeaturesExpanded = true,
                    MsiFeatures =
                    [
                        new BDMsiFeature { Id = "core", IsOptional = false, IsSelected = true },
                        new BDMsiFeature { Id = "extra", IsSelected = false },
                    ],
                },
            },
            CustomBurnVariables = [new CustomBurnVariableSecureString { Name = "Password", Value = Secure("s3cret") }],
            LocalizationInfo = new LocalizationInfo
            {
                DefaultCultureId = "en-us",
                Locales = new Dictionary<string, LocaleInfo> { ["en-us"] = new LocaleInfo { Id = "en-us", XmlFile = "en.xml", IsPrimary = true } },
                Licenses = new Dictionary<string, LicenseInfo> { ["en-us"] = new LicenseInfo { Id = "en-us", RtfFile = "en.rtf" } },
            },
            DefaultInstallationMode = "Full",
            InstallationModes =
            [
                new InstallationMode
                {
                    Id = "Full",
                    Packages = new Dictionary<string, InstallationModePackage> { ["msi"] = new InstallationModeMsiPackage { Id = "msi", MsiOptionalFeatures = ["extra"] } },
                },
            ],
        };

        // IsType checks that DeepClone keeps the exact derived type rather than returning a
        // BundleDefinitionBase.
        var clone = Assert.IsType<BundleDefinition>(original.DeepClone());

        var extension = Assert.IsType<BDInfExtensionPackage>(clone.Packages["ext"]);
        Assert.Equal(("Ext", "src", "a.inf", false), (extension.TargetPath, extension.SourcePath, extension.MainINF, extension.UninstallEnabled));
        Assert.Equal(["Ext/a.inf"], extension.InfFiles);
        var msi = Assert.IsType<BDMsiPackage>(clone.Packages["msi"]);
        Assert.True(msi.FeaturesExpanded);
        Assert.Equal([("core", false, true), ("extra", true, false)], msi.MsiFeatures.ConvertAll(f => (f.Id, f.IsOptional, f.IsSelected)));
        Assert.Equal("en.rtf", clone.LocalizationInfo.Licenses["en-us"].RtfFile);
        Assert.True(clone.LocalizationInfo.Locales["en-us"].IsPrimary);
        Assert.Equal("Full", clone.DefaultInstallationMode);
        var modePackage = Assert.IsType<InstallationModeMsiPackage>(Assert.Single(clone.InstallationModes).Packages["msi"]);
        Assert.Equal(["extra"], modePackage.MsiOptionalFeatures);

        // These edits change the clone's lists and one nested feature. The asserts on the original
        // then show that each list and each feature object was copied, not shared.
        clone.BlockedExtensions.Add("ext1");
        extension.InfFiles.Add("Ext/b.inf");
        msi.MsiFeatures[1].IsSelected = true;
        modePackage.MsiOptionalFeatures.Add("more");
        Assert.Equal(["ext0"], original.BlockedExtensions);
        Assert.Single(((BDInfPackage)original.Packages["ext"]).InfFiles);
        Assert.False(((BDMsiPackage)original.Packages["msi"]).MsiFeatures[1].IsSelected);
        Assert.Single(((InstallationModeMsiPackage)original.InstallationModes[0].Packages["msi"]).MsiOptionalFeatures);

        // Disposing the original destroys its SecureStrings. Reading "s3cret" back from the clone
        // afterwards proves the clone owns a separate SecureString.
        original.Dispose();
        var secret = Assert.IsType<CustomBurnVariableSecureString>(Assert.Single(clone.CustomBurnVariables));
        Assert.Equal(("Password", "s3cret"), (secret.Name, Plain(secret.Value)));
    }

    [Fact]
    public void CopyConstructorTurnsNullCollectionsIntoEmptyOnes()
    {
        // The copy is expected to expose empty collections and a non-null LocalizationInfo, so
        // callers can enumerate it without null checks.
        var copy = new BundleDefinition(new BundleDefinitionBase());

        Assert.Empty(copy.BlockedExtensions);
        Assert.Empty(copy.Packages);
        Assert.Empty(copy.CustomBurnVariables);
        Assert.NotNull(copy.LocalizationInfo);
    }

    [Fact]
    public void DisposeDisposesSecureStringsOnceAndEmptiesTheList()
    {
        var secret = new CustomBurnVariableSecureString { Name = "Password", Value = Secure("s3cret") };
        var definition = new BundleDefinitionBase { CustomBurnVariables = [secret, new CustomBurnVariableString { Name = "Plain", Value = "x" }] };

        // Dispose disposes each SecureString value, so reading its Length throws
        // ObjectDisposedException. It also clears the whole list, non-secret variables included.
        definition.Dispose();

        Assert.Throws<ObjectDisposedException>(() => secret.Value.Length);
        Assert.Empty(definition.CustomBurnVariables);

        // A second Dispose does nothing. The variable added after the first call keeps its 4
        // characters and stays in the list.
        var later = new CustomBurnVariableSecureString { Value = Secure("kept") };
        definition.CustomBurnVariables.Add(later);
        definition.Dispose();

        Assert.Equal(4, later.Value.Length);
        Assert.Single(definition.CustomBurnVariables);
    }
}
