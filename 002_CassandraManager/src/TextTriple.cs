/*
 * An immutable holder for three strings, each required non-null at construction and returned
 * unchanged by its own getter.
 */
using System;

internal sealed class TextTriple
{
	private readonly string primary;

	private readonly string secondary;

	private readonly string tertiary;

	/// <summary>
	/// Arguments are checked in order, so with several nulls only the first one's exception is
	/// thrown.
	/// </summary>
	public TextTriple(string first, string second, string third)
	{
		if (first == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660411));
		}
		if (second == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660388));
		}
		if (third == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324660369));
		}
		primary = first;
		secondary = second;
		tertiary = third;
	}

	public string GetPrimary()
	{
		return primary;
	}

	public string GetSecondary()
	{
		return secondary;
	}

	public string GetTertiary()
	{
		return tertiary;
	}
}
