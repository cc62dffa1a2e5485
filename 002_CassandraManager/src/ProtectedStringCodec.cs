/// <summary>
/// Adds nothing to RegistryDateStore; it exists as a separate named type.
/// </summary>
internal sealed class ProtectedStringCodec : RegistryDateStore
{
}
