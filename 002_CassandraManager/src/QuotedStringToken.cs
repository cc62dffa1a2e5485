/*
 * Tokenizer that turns each regex match into a LabeledItem3 holding the full match and the match
 * without its first and last characters.
 */
using System.Text.RegularExpressions;

internal sealed class QuotedStringToken : RegexTokenizer
{
    public QuotedStringToken() : base(EmbeddedStringTable.GetString(1324731105), false)
    {
    }

    protected override NamedEntity CreateResult(Match match)
    {
        string value = match.Value;
        if (value.Length >= 0)
        {
            // For example, a five-character match keeps its middle three characters.
            value = value.Substring(1, value.Length - 2);
        }
        return new LabeledItem3(match.Value, value);
    }
}
