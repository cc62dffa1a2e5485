using System.Text.RegularExpressions;

/// <summary>
/// Matches the "$$" delimiter and yields a DefaultNotice.
/// </summary>
internal sealed class DefaultRegexTokenizer : RegexTokenizer
{
	public DefaultRegexTokenizer()
		: base("\\$\\$", false)
	{
	}

	protected override NamedEntity CreateResult(Match match)
	{
		return new DefaultNotice();
	}
}
