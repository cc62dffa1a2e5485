/*
 * Tokenizer over a string-table pattern; each match becomes a MessageException2 holding the
 * matched text.
 */
using System.Text.RegularExpressions;

internal sealed class LinkRule : RegexTokenizer
{
	public LinkRule()
		: base(EmbeddedStringTable.GetString(1324730958), true)
	{
	}

	protected override NamedEntity CreateResult(Match match)
	{
		return new MessageException2(match.Value);
	}
}
