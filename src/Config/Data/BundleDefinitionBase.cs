/*
 * Holds parsed bundle definition data (blocked extensions, packages keyed by string, custom Burn
 * variables and localization) and supports copying and disposal. ShallowClone shares every
 * collection with the source, while DeepClone builds new collections, deep-clones each package,
 * variable and the localization info, and keeps null members null. Dispose hands OnDisposing to
 * DisposableUtils.DisposeSafe together with a lock and a flag.
 */
namespace BRIVIRIO.Common.Config.Data;

using CommonUtils.Utils;
using BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables;
using BRIVIRIO.Common.CustomBAConfig.Data.Localization;
using BRIVIRIO.Common.CustomBAConfig.Data;
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Class that holds loaded BundleDefinition.xml file data
/// </summary>
public class BundleDefinitionBase : IBundleDefinitionBase, IDisposable, IShallowCloneable<BundleDefinitionBase>, IDeepCloneable<BundleDefinitionBase>
{
    /// <summary>
    /// List of blocked binary extensions
    /// </summary>
    public List<string> BlockedExtensions { get; set; }

    /// <summary>
    /// Packages
    /// </summary>
    public Dictionary<string, BDPackage> Packages { get; set; }

    /// <summary>
    /// Custom Burn variables to write
    /// </summary>
    public List<ICustomBurnVariable> CustomBurnVariables { get; set; }

    /// <summary>
    /// LocalizationInfo
    /// </summary>
    public LocalizationInfo LocalizationInfo { get; set; }

    /// <inheritdoc />
    public virtual BundleDefinitionBase ShallowClone() => (BundleDefinitionBase)MemberwiseClone();

    /// <inheritdoc />
    public virtual BundleDefinitionBase DeepClone()
    {
        // Always builds a BundleDefinitionBase, so a derived class must override DeepClone to copy
        // its own members.
        var clone = new BundleDefinitionBase
        {
            BlockedExtensions = BlockedExtensions?.ToList(),
            Packages = Packages?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.DeepClone()),
            CustomBurnVariables = CustomBurnVariables?.Select(variable => variable.DeepClone()).ToList(),
            LocalizationInfo = LocalizationInfo?.DeepClone(),
        };
        return clone;
    }

    #region Implementation of IDisposable

    /// <summary>
    /// Lock and flag are passed by reference to DisposeSafe, which keeps the dispose state in them.
    /// </summary>
    private readonly object _disposeLock = new();
    private bool _disposed;

    /// <summary>
    /// Dispose method
    /// </summary>
    public void Dispose() => DisposableUtils.DisposeSafe(ref _disposed, _disposeLock, OnDisposing);

    /// <summary>
    /// Dispose logic
    /// </summary>
    protected virtual void OnDisposing()
    {
        if (CustomBurnVariables != null)
        {
            foreach (var variable in CustomBurnVariables)
            {
                // Null entries in the list are skipped rather than throwing.
                variable?.Dispose();
            }

            // Shallow clones share this same list, so clearing it empties theirs too.
            CustomBurnVariables.Clear();
        }
    }

    #endregion
}
