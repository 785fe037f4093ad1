// Stands in for the outside CommonUtils library: only the members that src/ calls.
namespace CommonUtils.Utils;

/// <summary>
/// A type that can copy itself, sharing what its fields refer to.
/// </summary>
public interface IShallowCloneable<T>
{
    T ShallowClone();
}
