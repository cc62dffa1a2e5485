/// <summary>
/// Holds a profile name, a limit and an object section, defaulting to empty, 100 and Properties.
/// Accept writes the three values to a property bag under string-table keys, the section as its
/// name, and Notify reads them back under the same keys.
/// </summary>
[Priority(1)]
internal sealed class ExportSettings : IPageSink
{
	private string profileName;

	private int limit;

	private ObjectSection mode;

	public ExportSettings()
	{
		SetProfileName(string.Empty);
		SetLimit(100);
		SetMode(ObjectSection.Properties);
	}

	public void Accept(IPropertyBag message)
	{
		message.SetText(EmbeddedStringTable.GetString(1324729794), GetProfileName(), false);
		message.SetNumber(EmbeddedStringTable.GetString(1324729472), GetLimit(), false);
		message.SetText(EmbeddedStringTable.GetString(1324729778), SectionNames.SectionToName(GetMode()), false);
	}

	public void Notify(IValueParser processor, int version)
	{
		SetProfileName(processor.GetString(EmbeddedStringTable.GetString(1324729794), false));
		// The current limit is the fallback, so a missing value keeps 100 or an earlier setting.
		SetLimit(processor.GetInt(EmbeddedStringTable.GetString(1324729472), GetLimit()));
		string value = processor.GetText(EmbeddedStringTable.GetString(1324729778), string.Empty, false);
		// An empty or unparseable section name leaves the mode unchanged.
		if (value != string.Empty && SectionNames.TryParseSection(value, out var result))
		{
			SetMode(result);
		}
	}

	public string GetProfileName()
	{
		return profileName;
	}

	public void SetProfileName(string value)
	{
		profileName = value;
	}

	public int GetLimit()
	{
		return limit;
	}

	public void SetLimit(int value)
	{
		limit = value;
	}

	public ObjectSection GetMode()
	{
		return mode;
	}

	public void SetMode(ObjectSection value)
	{
		mode = value;
	}
}
