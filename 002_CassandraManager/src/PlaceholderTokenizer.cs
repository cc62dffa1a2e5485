/*
 * A regex tokenizer whose pattern comes from the string table; each match yields a new
 * PlaceholderItem2.
 */
using System.Text.RegularExpressions;

internal sealed class PlaceholderTokenizer : RegexTokenizer
{
    public PlaceholderTokenizer() : base(EmbeddedStringTable.GetString(1324671448), false)
    {
    }

    protected override NamedEntity CreateResult(Match match)
    {
        return new PlaceholderItem2();
    }
}
