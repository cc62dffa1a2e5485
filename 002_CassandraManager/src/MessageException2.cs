/// <summary>
/// Carries only a name, handed unchanged to the NamedEntity base, and adds no members of its own.
/// </summary>
internal sealed class MessageException2 : NamedEntity
{
    public MessageException2(string name) : base(name)
    {
    }
}
