using System.Collections.Generic;

/// <summary>
/// Runs a Tokenizer over the whole text with the given rules and returns every token.
/// </summary>
internal sealed class TokenScanner
{
	private readonly TokenRule[] rules;

	public TokenScanner(TokenRule[] rules)
	{
		this.rules = rules;
	}

	public NamedEntity[] Tokenize(string text, bool skipComments)
	{
		Tokenizer tokenizer = new Tokenizer(rules, text, skipComments);
		List<NamedEntity> list = new List<NamedEntity>();
		for (NamedEntity token = tokenizer.Next(); token != null; token = tokenizer.Next())
		{
			list.Add(token);
		}
		return list.ToArray();
	}
}
