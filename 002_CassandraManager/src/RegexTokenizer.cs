using System.Text.RegularExpressions;

/// <summary>
/// A token rule that matches its pattern at the scan position; the flag lets '.' match line breaks.
/// </summary>
public abstract class RegexTokenizer : TokenRule
{
	private readonly Regex regex;

	protected RegexTokenizer(string pattern, bool singleLine)
	{
		regex = new Regex("\\G(?:" + pattern + ")", singleLine ? RegexOptions.Singleline : RegexOptions.None);
	}

	protected abstract NamedEntity CreateResult(Match match);

	public override NamedEntity TryMatch(string text, int pos)
	{
		Match match = regex.Match(text, pos);
		return match.Success ? CreateResult(match) : null;
	}
}
