/*
 * Produces text digests with Md5Hasher2 by formatting each digest byte with one embedded format
 * string and joining the results.
 */
using System.Text;

internal static class HashHelper
{
    public static string HashText(string text)
    {
        return HashNormalized(text);
    }

    public static string Normalize(string text)
    {
        return TextUtil.StripDelimiters(text);
    }

    /// <summary>
    /// The input is normalized by TextUtil.StripDelimiters and encoded as UTF-8 before hashing.
    /// </summary>
    private static string HashNormalized(string text)
    {
        using Md5Hasher2 hasher = new();

        string normalized = Normalize(text);

        byte[] hash = hasher.ComputeHash(Encoding.UTF8.GetBytes(normalized));

        StringBuilder sb = new();
        foreach (byte t in hash)
        {
            sb.Append(t.ToString(EmbeddedStringTable.GetString(1324664150)));
        }

        return sb.ToString();
    }

    /// <summary>
    /// Only space, CR, LF and tab are trimmed from the ends, and Encoding.ASCII replaces non-ASCII
    /// characters with '?'. As a result, this can return a different digest than HashText for the
    /// same input.
    /// </summary>
    public static string HashAsciiTrimmed(string text)
    {
        using Md5Hasher2 hasher = new();

        var bytes = hasher.ComputeHash(Encoding.ASCII.GetBytes(text.Trim(new[] {
            ' ',
            '\r',
            '\n',
            '\t'
        })));
        var sb = new StringBuilder();
        foreach (var b in bytes)
        {
            sb.Append(b.ToString(EmbeddedStringTable.GetString(1324664150)));
        }

        return sb.ToString();
    }
}
