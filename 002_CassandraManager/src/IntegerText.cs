using Cassandra;

using System
;
using System.Globalization;


internal static class IntegerText
{
	#region Internal Methods

	/// <summary>
	/// Returns the prefixed invariant text of <paramref name="value"/>.
	/// </summary>
	/// <param name="value"> The value. </param>
	/// <returns> The prefixed text. </returns>
	internal static string ToPrefixedText(int value) => EmbeddedStringTable.GetString(1324662804) + ToInvariantString(value);

	/// <summary>
	/// Converts <paramref name="i"/> to <see cref="string"/>.
	/// </summary>
	/// <param name="i"> The item. </param>
	/// <returns> The <see cref="string"/> representation of <paramref name="i"/>. </returns>
	internal static string ToInvariantString(int i) => i.ToString(CultureInfo.InvariantCulture);

	/// <summary>
	/// Parses with invariant culture so the result does not depend on the user's locale;
	/// Convert.ToInt32 returns 0 for null and throws on text that is not an integer or is out of
	/// range.
	/// </summary>
	internal static int ParseInvariantInt(string text)
	{
		return Convert.ToInt32(text, CultureInfo.InvariantCulture);
	}
	#endregion
}
