// Stand-in for the program's hidden string table, which the first commit does not hold.
// It decodes nothing: each id comes back as the letter s and its decimal text, so that a name
// registered and looked up under the same id still meets and is a valid XML name.
using System.Globalization;

internal static class EmbeddedStringTable
{
	internal static string GetString(int id)
	{
		return "s" + id.ToString(CultureInfo.InvariantCulture);
	}
}
