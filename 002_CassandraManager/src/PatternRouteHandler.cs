/*
 * Tokenizer whose pattern comes from the embedded string table. Each match becomes a new
 * DefaultError, whatever text matched.
 */
using System.Text.RegularExpressions;

internal sealed class PatternRouteHandler : RegexTokenizer
{
    public PatternRouteHandler()
        : base(EmbeddedStringTable.GetString(1324730657), false)
    {
    }

    protected override NamedEntity CreateResult(Match match)
    {
        return new DefaultError();
    }
}
