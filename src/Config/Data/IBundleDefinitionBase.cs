namespace BRIVIRIO.Common.Config.Data;

using BRIVIRIO.Common.CustomBAConfig.Data;
using BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables;
using BRIVIRIO.Common.CustomBAConfig.Data.Localization;
using System.Collections.Generic;

/// <summary>
/// Represents BundleDefinitionFile{Type}.xml content
/// </summary>
public interface IBundleDefinitionBase
{
    /// <summary>
    /// List of blocked binary extensions
    /// </summary>
    List<string> BlockedExtensions { get; set; }

    /// <summary>
    /// Packages
    /// </summary>
    Dictionary<string, BDPackage> Packages { get; set; }
    
    /// <summary>
    /// Custom Burn Variables that will be written to the exe instead of sec file
    /// </summary>
    List<ICustomBurnVariable> CustomBurnVariables { get; set; }

    /// <summary>
    /// LocalizationInfo
    /// </summary>
    LocalizationInfo LocalizationInfo { get; set; }
}
