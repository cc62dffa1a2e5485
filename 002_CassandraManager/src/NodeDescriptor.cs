/// <summary>
/// Descriptor handed out by an IDescriptorSource.
/// </summary>
internal sealed class NodeDescriptor
{
}
