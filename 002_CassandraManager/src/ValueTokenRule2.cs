/*
 * Regex tokenizer rule that turns each match into a ParseError carrying the matched text. It
 * passes true to the base where EmptyTokenRule passes false.
 */
using System.Text.RegularExpressions;

#pragma warning disable CS1591
internal sealed class ValueTokenRule2 : RegexTokenizer
{
    public ValueTokenRule2() : base(EmbeddedStringTable.GetString(1324730938), true)
    {
    }

    protected override NamedEntity CreateResult(Match match)
    {
        return new ParseError(match.Value);
    }
}
