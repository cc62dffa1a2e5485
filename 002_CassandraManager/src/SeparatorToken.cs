/// <summary>
/// A named entity whose name is one fixed embedded string.
/// </summary>
internal sealed class SeparatorToken : NamedEntity
{
    public SeparatorToken() : base(EmbeddedStringTable.GetString(1324676363))
    {
    }
}
