/// <summary>
/// Regex tokenizer whose pattern and flag come from the base constructor; each match becomes a
/// NamedItem2 that carries the matched text.
/// </summary>
internal sealed class ValueTokenRule : RegexTokenizer
{
    public ValueTokenRule()
        : base(EmbeddedStringTable.GetString(1324666083), false)
    {
    }

    protected override NamedEntity CreateResult(System.Text.RegularExpressions.Match a)
    {
        return new NamedItem2(a.Value);
    }
}
