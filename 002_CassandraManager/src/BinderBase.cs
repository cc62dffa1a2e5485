/// <summary>
/// Base of the binders that tie a source's values to view controls in their constructor.
/// </summary>
internal abstract class BinderBase
{
}
