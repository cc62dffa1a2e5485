/*
 * Regex tokenizer whose every match yields a new StatusMessage. The match itself is not read, and
 * the pattern comes from the string table.
 */
using Cassandra;

using System.Text.RegularExpressions;

internal sealed class PatternRule2 : RegexTokenizer
{
	#region Constructors and Destructors

	public PatternRule2 () :
		base (EmbeddedStringTable.GetString(1324731376), false)
	{
	}

	#endregion

	#region Public Methods
	protected override NamedEntity CreateResult(Match m) => new StatusMessage ();
	#endregion
}
