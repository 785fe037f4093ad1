namespace BRIVIRIO.Common.CustomBAConfig.Data.CustomBurnVariables;

using CommonUtils.Utils;
using System;

/// <summary>
/// Interface which encapsulates a burn variable
/// </summary>
public interface ICustomBurnVariable
    : IDisposable
    , IShallowCloneable<ICustomBurnVariable>
    , IDeepCloneable<ICustomBurnVariable>
{
    /// <summary>
    /// Name
    /// </summary>
    string Name { get; set; }
}
