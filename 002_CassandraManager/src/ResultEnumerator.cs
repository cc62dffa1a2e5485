/// <summary>
/// Tokenizes the text once with a fixed rule list and throws an error built from the first
/// MessageException token. NextValue advances and returns each token's name, or null past the end.
/// GetCurrent returns the container of the last returned token, so call NextValue first.
/// </summary>
internal sealed class ResultEnumerator
{
	private NamedEntity[] entities;

	private int position;

	public ResultEnumerator(string text)
	{
		TokenScanner scanner = new TokenScanner(new TokenRule[]
		{
			new PatternRule4(),
			new SecondaryParserStep(),
			new IdentifierPattern(),
			new NumberPattern(),
			new RegexRule()
		});
		entities = scanner.Tokenize(text, false);
		NamedEntity[] array = entities;
		foreach (NamedEntity entity in array)
		{
			if (entity is MessageException)
			{
				throw ErrorFactory.CreateFromSource(entity);
			}
		}
		position = -1;
	}

	public string NextValue()
	{
		if (position + 1 >= entities.Length)
		{
			return null;
		}
		return entities[position = position + 1].GetName();
	}

	public FormatArgument GetCurrent()
	{
		return entities[position].GetContainer();
	}
}
