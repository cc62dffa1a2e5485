/*
 * Regex tokenizer on a table pattern; each match yields a new LiteralToken, whatever it matched.
 */
using System.Text.RegularExpressions;

internal sealed class PatternTokenRule : RegexTokenizer
{
    public PatternTokenRule() : base(EmbeddedStringTable.GetString(1324731344), false)
    {
    }

    protected override NamedEntity CreateResult(Match match)
    {
        return new LiteralToken();
    }
}
