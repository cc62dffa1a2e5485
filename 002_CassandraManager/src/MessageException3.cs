/// <summary>
/// A NamedEntity whose name is fixed to one embedded table string.
/// </summary>
internal sealed class MessageException3 : NamedEntity
{
    public MessageException3() : base(EmbeddedStringTable.GetString(1324673714))
    {
    }
}
