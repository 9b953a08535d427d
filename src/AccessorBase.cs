/// <summary>
/// Adds nothing to StackValue; Int32Value and UInt64Value derive from it.
/// </summary>
public abstract class AccessorBase : StackValue
{
}
