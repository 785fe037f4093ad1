namespace BRIVIRIO.Common.Config.Data;

using BRIVIRIO.Common.CustomBAConfig.Data;
using BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables;
using BRIVIRIO.Common.CustomBAConfig.Data.Localization;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Class that holds loaded BundleDefinition{Type}.xml file data
/// </summary>
public class BundleDefinition : BundleDefinitionBase
{
    /// <summary>
    /// DefaultInstallationMode
    /// </summary>
    public string DefaultInstallationMode { get; set; }

    /// <summary>
    /// List of InstallationMode entities. Contains installation mode names
    /// and corresponding set of packages that needs to be installed for this mode
    /// </summary>
    public List<InstallationMode> InstallationModes { get; set; }

    /// <summary>
    /// Default ctor
    /// </summary>
    public BundleDefinition()
    {
    }

    /// <summary>
    /// Copy ctor which creates a deep copy of another object
    /// </summary>
    /// <param name="bundleDefinitionBase">Another instance that must be deep copied</param>
    public BundleDefinition(BundleDefinitionBase bundleDefinitionBase)
    {
        // Missing collections become empty ones here, so a copy made by this ctor never has null
        // BlockedExtensions, Packages, CustomBurnVariables or LocalizationInfo, unlike DeepClone
        // which keeps nulls.
        BlockedExtensions = bundleDefinitionBase.BlockedExtensions != null
            ? new List<string>(bundleDefinitionBase.BlockedExtensions)
            : new List<string>();
        // Each package value is deep cloned under the same key; a null value in the source
        // dictionary would throw here.
        Packages = bundleDefinitionBase.Packages != null
            ? bundleDefinitionBase.Packages.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.DeepClone())
            : new Dictionary<string, BDPackage>();
        CustomBurnVariables = bundleDefinitionBase.CustomBurnVariables != null
            ? bundleDefinitionBase.CustomBurnVariables.Select(v => v.DeepClone()).ToList()
            : new List<ICustomBurnVariable>();
        // DefaultInstallationMode and InstallationModes are not copied by this ctor and stay null.
        LocalizationInfo = bundleDefinitionBase.LocalizationInfo != null
            ? bundleDefinitionBase.LocalizationInfo.DeepClone()
            : new LocalizationInfo();
    }

    /// <inheritdoc />
    public override BundleDefinitionBase ShallowClone() => (BundleDefinition)base.ShallowClone();

    /// <inheritdoc />
    public override BundleDefinitionBase DeepClone()
    {
        // Nulls are kept for the base collections, but InstallationModes always ends up non-null,
        // falling back to an empty list.
        var clone = new BundleDefinition
        {
            BlockedExtensions = BlockedExtensions?.ToList(),
            Packages = Packages?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.DeepClone()),
            CustomBurnVariables = CustomBurnVariables?.Select(variable => variable.DeepClone()).ToList(),
            LocalizationInfo = LocalizationInfo?.DeepClone(),
            DefaultInstallationMode = DefaultInstallationMode,
            InstallationModes = InstallationModes?.Select(mode => mode.DeepClone()).ToList() ?? new(),
        };
        return clone;
    }
}
