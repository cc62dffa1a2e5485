/// <summary>
/// Handle wrapped by a NamedHandler2.
/// </summary>
internal sealed class ContextHandle
{
}
