/*
 * Wraps a regex match's full matched text in a TextNode.
 */
using System.Text.RegularExpressions;

internal sealed class RegexRule : RegexTokenizer
{
	public RegexRule()
		: base("#SPLIT_COMMANDS", false)
	{
	}

	protected override NamedEntity CreateResult(Match match)
	{
		return new TextNode(match.Value);
	}
}
