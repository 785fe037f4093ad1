/*
 * Command-line tool that parses a bundle definition XML file against a schema found beside the
 * running program and prints what it read. Main picks one of two parsers by the --multicomp flag,
 * parses args[0] and hands the disposable result to Print. Print walks the packages, the custom
 * variables and the localization data, and the installation modes when the result is a
 * BundleDefinition. Success returns exit code 0; a missing argument, or any exception thrown while
 * parsing or printing, writes to stderr and returns 1.
 */
using System;
using System.IO;
using System.Linq;
using BRIVIRIO.Common.Config;
using BRIVIRIO.Common.Config.Data;
using BRIVIRIO.Common.CustomBAConfig.Data;
using BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables;
using BRIVIRIO.Common.CustomBAConfig.Data.Localization;
using CommonUtils.OsFiles.XmlDocumentWrapper;

namespace BRIVIRIO.Common.Example
{
    /// <summary>
    /// Parses a bundle definition file against the shipped schema and prints what was read.
    /// Usage: example &lt;definition.xml&gt; [--multicomp]
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // With no arguments the tool prints usage and stops before touching any file.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: example <definition.xml> [--multicomp]");
                return 1;
            }

            var provider = new XmlDocumentWrapperProvider();
            // The flag may appear anywhere in args, but the definition path is always taken from
            // args[0].
            IBundleDefinitionParserBase parser = args.Contains("--multicomp")
                ? new MultiCompBundleDefinitionParser(provider)
                : new BundleDefinitionParser(provider);
            // The schema is looked up next to the running program, not next to the input file.
            string schemaPath = Path.Combine(AppContext.BaseDirectory, "BundleDefinition.xsd");

            try
            {
                // The using block disposes the definition even when Print throws, and the
                // exception still reaches the catch below.
                using (BundleDefinitionBase definition = parser.Parse(args[0], schemaPath))
                {
                    Print(definition);
                }
                return 0;
            }
            catch (Exception exception)
            {
                // Only the full type name and the message are written, with no stack trace. Every
                // failure, schema validation included, gives the same exit code 1.
                Console.Error.WriteLine($"{exception.GetType().FullName}: {exception.Message}");
                return 1;
            }
        }

        private static void Print(BundleDefinitionBase definition)
        {
            Console.WriteLine($"Blocked extensions: {string.Join(", ", definition.BlockedExtensions)}");

            Console.WriteLine("Packages:");
            // Only the dictionary's values are listed, so each line's Id comes from the package
            // itself.
            foreach (BDPackage package in definition.Packages.Values)
            {
                Console.WriteLine($"  {package.Id} ({package.GetType().Name}): DisplayName={package.DisplayName}, Description={package.Description}, " +
                                  $"ShowVersion={package.ShowVersion}, ShowInSummary={package.ShowInSummary}, IsOptional={package.IsOptional}");
                // Packages are matched on their runtime type. BDInfExtensionPackage derives from
                // BDInfPackage, so it lands in the INF case, where the inline is-test adds its
                // TargetPath. Package types with no case here, such as EXE or bundled packages,
                // get only the common line above.
                switch (package)
                {
                    case BDInfPackage inf:
                        Console.WriteLine($"    SourcePath={inf.SourcePath}, MainINF={inf.MainINF}, CleanInstall={inf.CleanInstall}, UninstallEnabled={inf.UninstallEnabled}" +
                                          (inf is BDInfExtensionPackage extension ? $", TargetPath={extension.TargetPath}" : ""));
                        Console.WriteLine($"    INF files: {string.Join(", ", inf.InfFiles)}");
                        break;
                    case BDMsiPackage msi:
                        Console.WriteLine($"    FeaturesExpanded={msi.FeaturesExpanded}");
                        foreach (var feature in msi.MsiFeatures)
                            Console.WriteLine($"    Feature {feature.Id}: DisplayName={feature.DisplayName}, IsOptional={feature.IsOptional}, IsSelected={feature.IsSelected}");
                        break;
                    case BDMsixPackage msix:
                        Console.WriteLine($"    SourcePath={msix.SourcePath}, SourceFile={msix.SourceFile}, UninstallEnabled={msix.UninstallEnabled}, " +
                                          $"PerMachine={msix.PerMachine}, InstallDependencies={msix.InstallDependencies}");
                        break;
                }
            }

            Console.WriteLine("Variables:");
            foreach (ICustomBurnVariable variable in definition.CustomBurnVariables)
            {
                // A SecureString variable shows only its length and never its content. Variable
                // types without a case fall back to their type name.
                string value = variable switch
                {
                    CustomBurnVariableString text => $"String = {text.Value} (Localization={text.Localization})",
                    CustomBurnVariableSecureString secure => $"SecureString of length {secure.Value.Length}",
                    CustomBurnVariableNumeric number => $"Numeric = {number.Value}",
                    CustomBurnVariableVersion version => $"Version = {version.Value}",
                    _ => variable.GetType().Name,
                };
                Console.WriteLine($"  {variable.Name}: {value}");
            }

            var localization = definition.LocalizationInfo;
            Console.WriteLine($"Default culture: {localization.DefaultCultureId}");
            foreach (var locale in localization.Locales.Values)
                Console.WriteLine($"  Locale {locale.Id}: XmlFile={locale.XmlFile}, IsPrimary={locale.IsPrimary}");
            // Licenses can be null, so it is swapped for an empty sequence. Locales has no such
            // guard.
            foreach (var license in localization.Licenses?.Values ?? Enumerable.Empty<LicenseInfo>())
                Console.WriteLine($"  License {license.Id}: RtfFile={license.RtfFile}");

            // Installation modes exist only on BundleDefinition. The multi-comp parser returns a
            // base definition that is not one, so this section is skipped for it.
            if (definition is BundleDefinition withModes)
            {
                Console.WriteLine($"Default installation mode: {withModes.DefaultInstallationMode}");
                foreach (var mode in withModes.InstallationModes)
                {
                    Console.WriteLine($"  Mode {mode.Id}:");
                    foreach (var modePackage in mode.Packages.Values)
                    {
                        // For MSI mode packages the line also lists the optional features that
                        // this mode installs.
                        string features = modePackage is InstallationModeMsiPackage msiModePackage
                            ? $" (MSI optional features: {string.Join(", ", msiModePackage.MsiOptionalFeatures)})"
                            : "";
                        Console.WriteLine($"    {modePackage.Id}{features}");
                    }
                }
            }
        }
    }
}
