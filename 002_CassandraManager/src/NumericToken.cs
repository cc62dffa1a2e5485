/*
 * Tokenizer that turns each regex match into a TimedValueKey holding the matched text and its
 * invariant-culture number.
 */
using System.Globalization;
using System.Text.RegularExpressions;

internal sealed class NumericToken : RegexTokenizer
{
    public NumericToken() : base(EmbeddedStringTable.GetString(1324731013), false)
    {
    }

    protected override NamedEntity CreateResult(Match match)
    {
        double value;
        // The return value is ignored; on failure TryParse sets value to 0.
        double.TryParse(match.Value, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
        return new TimedValueKey(match.Value, value);
    }
}
