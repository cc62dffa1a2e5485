using System;

public sealed class SettingEntry
{
	private readonly string name;
	private readonly string value;
	private readonly bool enabled;

	/// <summary>
	/// Both strings are required; a null name or value throws before any field is set.
	/// </summary>
	public SettingEntry(string name, string value, bool enabled)
	{
		if (name == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324733836));
		}
		if (value == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324733817));
		}
		this.name = name;
		this.value = value;
		this.enabled = enabled;
	}

	public string GetName()
	{
		return name;
	}

	public string GetValue()
	{
		return value;
	}

	public bool IsEnabled()
	{
		return enabled;
	}
}
