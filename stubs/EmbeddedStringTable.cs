// Stand-in for the program's hidden string table, which the first commit does not hold.
// It decodes nothing: each id comes back as its own decimal text, so that a name registered and
// looked up under the same id still meets.
using System.Globalization;

internal static class EmbeddedStringTable
{
	internal static string GetString(int id)
	{
		return id.ToString(CultureInfo.InvariantCulture);
	}
}
