/// <summary>
/// A base for connection settings that stores a name and a description, both starting as empty
/// strings. Accept writes these two values into a property bag, and Notify reads them back from a
/// parser under the same keys, so the two methods must stay matched for the values to round-trip.
/// </summary>
internal abstract class ConnectionSettingsBase : IPageSink
{
	private string name;

	private string description;

	protected ConnectionSettingsBase()
	{
		SetName(string.Empty);
		SetDescription(string.Empty);
	}

	public virtual void Accept(IPropertyBag properties)
	{
		properties.SetText(EmbeddedStringTable.GetString(1324664675), GetName(), false);
		properties.SetTextWithFlags(EmbeddedStringTable.GetString(1324664686), GetDescription(), true, false);
	}

	public virtual void Notify(IValueParser parser, int version)
	{
		SetName(parser.GetString(EmbeddedStringTable.GetString(1324664675), false));
		// The description falls back to an empty string when the parser has no value for it.
		SetDescription(parser.GetText(EmbeddedStringTable.GetString(1324664686), string.Empty, false));
	}

	public string GetName()
	{
		return name;
	}

	public void SetName(string value)
	{
		name = value;
	}

	public string GetDescription()
	{
		return description;
	}

	public void SetDescription(string value)
	{
		description = value;
	}
}
