/*
 * Turns any text into an identifier-shaped string by replacing each character that is not a
 * letter, digit or underscore with an underscore, and by adding an underscore in front when the
 * text starts with a digit. The capital variant can also uppercase the first character.
 */
using System.Text;

//---------------------------------------------------------------
/// <summary>
/// Convierte textos en identificadores válidos
/// </summary>
internal static class IdentifierNormalizer
{
	public static string Normalize(string s)
	{
		return NormalizeChars(s);
	}

	public static string NormalizeWithCapital(string s, bool firstLetterUppercase)
	{
		string converted = NormalizeChars(s);
		// The length check keeps empty input, which gives an empty result, away from converted[0].
		if (firstLetterUppercase && converted.Length > 0)
			converted = new string(converted[0], 1).ToUpperInvariant() + converted.Substring(1);
		return converted;
	}

	static string NormalizeChars(string s)
	{
		StringBuilder sb = new StringBuilder();
		bool atStart = true;
		foreach (char c in s)
		{
			if (atStart)
			{
				// For "1a-b" the output is "_1a_b": the leading digit gets a prefix and the hyphen
				// is replaced.
				if (char.IsDigit(c))
					sb.Append('_');
				atStart = false;
			}

			if (char.IsLetterOrDigit(c) || c == '_')
				sb.Append(c);
			else
				sb.Append('_');
		}
		return sb.ToString();
	}
}
//---------------------------------------------------------------
