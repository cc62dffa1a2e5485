/*
 * A regex tokenizer with a pattern from the table that turns each match into a new EmptyAction.
 */
using System.Text.RegularExpressions;

internal sealed class SecondaryParserStep : RegexTokenizer
{
    public SecondaryParserStep() : base(EmbeddedStringTable.GetString(1324730665), false)
    {
    }

    protected override NamedEntity CreateResult(Match match)
    {
        return new EmptyAction();
    }
}
