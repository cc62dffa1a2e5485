/*
 * A tokenizer rule with a fixed pattern from the string table that turns each regex match into a
 * MessageNode holding the matched text.
 */
using System.Text.RegularExpressions;

internal sealed class RegexTokenRule : RegexTokenizer
{
	public RegexTokenRule()
		: base(EmbeddedStringTable.GetString(1324731238), false)
	{
	}

	protected override NamedEntity CreateResult(Match match)
	{
		return new MessageNode(match.Value);
	}
}
