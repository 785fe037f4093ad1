// Stands in for the outside CommonUtils library. A plain stand-in: nothing in src/ calls a member
// of it, so it has none.
namespace CommonUtils.Wpf;

public class PropogatedPropertyBase
{
}
