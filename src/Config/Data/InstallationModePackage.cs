namespace BRIVIRIO.Common.Config.Data;

using CommonUtils.Utils;

/// <summary>
/// Class that holds information about a package available for the installation mode
/// </summary>
public class InstallationModePackage : IShallowCloneable<InstallationModePackage>, IDeepCloneable<InstallationModePackage>
{
    /// <summary>
    /// Package Id
    /// </summary>
    public string Id { get; set; }

    /// <inheritdoc />
    public virtual InstallationModePackage ShallowClone() => (InstallationModePackage)MemberwiseClone();

    /// <inheritdoc />
    public virtual InstallationModePackage DeepClone() => new()
    {
        Id = Id,
    };
}
