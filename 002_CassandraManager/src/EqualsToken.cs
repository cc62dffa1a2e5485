/// <summary>
/// A NamedEntity whose name is fixed to one string-table entry.
/// </summary>
internal sealed class EqualsToken : NamedEntity
{
    public EqualsToken() : base(EmbeddedStringTable.GetString(1324665157))
    {
    }
}
