namespace BRIVIRIO.Common.Config.Data;

using CommonUtils.Utils;
using CommonUtils.Wpf;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Class that holds information about installation modes
/// </summary>
public class InstallationMode : PropogatedPropertyBase, IShallowCloneable<InstallationMode>, IDeepCloneable<InstallationMode>
{
    /// <summary>
    /// Id
    /// </summary>
    public string Id { get; set; }

    /// <summary>
    /// Packages
    /// </summary>
    public Dictionary<string, InstallationModePackage> Packages { get; set; }

    /// <inheritdoc />
    public virtual InstallationMode ShallowClone() => (InstallationMode)MemberwiseClone();

    /// <summary>
    /// Deep clones this object to a new instance
    /// </summary>
    /// <returns>New deep cloned instance</returns>
    public InstallationMode DeepClone() => new()
    {
        Id = Id,
        Packages = Packages?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.DeepClone()),
    };
}
