/// <summary>
/// Named literal token.
/// </summary>
internal sealed class LiteralToken : NamedEntity
{
    /// <summary>Creates the token.</summary>
    public LiteralToken() : base(EmbeddedStringTable.GetString(1324675604))
    {
    }
}
