/// <summary>
/// Regex tokenizer whose pattern and flag come from the base constructor; each match becomes a
/// ValidationFailure, and the matched text is discarded.
/// </summary>
internal sealed class ConstantTokenRule : RegexTokenizer
{
    public ConstantTokenRule()
        : base(EmbeddedStringTable.GetString(1324731070), false)
    {
    }

    protected override NamedEntity CreateResult(System.Text.RegularExpressions.Match a)
    {
        return new ValidationFailure();
    }
}
