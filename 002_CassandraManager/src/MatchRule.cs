/*
 * A regex tokenizer that turns each "FROM name" match, including its trailing whitespace, into a
 * MessageError.
 */
using System.Text.RegularExpressions;

internal sealed class MatchRule : RegexTokenizer
{
    public MatchRule()
        : base("FROM ([\\w_$][\\w_$\\d\\.]+)(\\s|$)", false)
    {
    }

    protected override NamedEntity CreateResult(System.Text.RegularExpressions.Match match)
    {
        return new MessageError(match.Value);
    }
}
