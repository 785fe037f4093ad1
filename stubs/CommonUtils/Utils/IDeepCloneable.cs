// Stands in for the outside CommonUtils library: only the members that src/ calls.
namespace CommonUtils.Utils;

/// <summary>
/// A type that can copy itself together with everything it owns.
/// </summary>
public interface IDeepCloneable<T>
{
    T DeepClone();
}
