namespace BRIVIRIO.Common.Config.Data;

using System.Collections.Generic;

/// <summary>
/// Class that holds information about MSI packages for a specified installation mode
/// </summary>
public class InstallationModeMsiPackage : InstallationModePackage
{
    /// <inheritdoc />
    public InstallationModeMsiPackage() => MsiOptionalFeatures = [];

    /// <summary>
    /// Feature names that were selected for the installation mode in file config
    /// </summary>
    public HashSet<string> MsiOptionalFeatures { get; set; }

    /// <inheritdoc />
    public override InstallationModePackage ShallowClone() => (InstallationModeMsiPackage)base.ShallowClone();

    /// <inheritdoc />
    public override InstallationModePackage DeepClone()
    {
        // MsiOptionalFeatures gets a new set with the same names; a null set here would throw.
        return new InstallationModeMsiPackage
        {
            Id = Id,
            // deep copy all contents
            MsiOptionalFeatures = new(MsiOptionalFeatures),
        };
    }
}
