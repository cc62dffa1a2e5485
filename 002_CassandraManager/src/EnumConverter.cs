using System;

/// <summary>
/// Converts consistency levels to and from their CQL names, as shown in the profile editor and
/// stored in the connection settings. The names follow the enum's values, 0 to 10.
/// </summary>
internal static class EnumConverter
{
	private static readonly string[] Names = new string[]
	{
		"ANY", "ONE", "TWO", "THREE", "QUORUM", "ALL", "LOCAL_QUORUM", "EACH_QUORUM", "SERIAL", "LOCAL_SERIAL", "LOCAL_ONE"
	};

	internal static string[] GetTexts() => (string[])Names.Clone();

	internal static string ToText(OptionKind value) => Names[(int)value];

	internal static string FormatOrientation(OptionKind value) => ToText(value);

	/// <summary>
	/// A name that is not listed throws FormatException.
	/// </summary>
	internal static OptionKind Parse(string text)
	{
		int index = Array.IndexOf(Names, text);
		if (index < 0)
		{
			throw new FormatException(text);
		}
		return (OptionKind)index;
	}

	internal static OptionKind ParseOrientation(string text) => Parse(text);
}
