/// <summary>
/// Converts ConnectionKind to and from embedded text for Direct and Ssh. Other kinds become an
/// empty string. Any unmatched text, including that empty string or null, reads back as Direct.
/// </summary>
internal static class ModeConverter2
{
    internal static string ToText(ConnectionKind kind)
    {
        return kind switch
        {
            ConnectionKind.Direct => EmbeddedStringTable.GetString(1324713170),
            ConnectionKind.Ssh => EmbeddedStringTable.GetString(1324713155),
            _ => string.Empty,
        };
    }

    internal static ConnectionKind FromText(string text)
    {
        if (text == EmbeddedStringTable.GetString(1324713170))
        {
            return ConnectionKind.Direct;
        }
        if (text == EmbeddedStringTable.GetString(1324713155))
        {
            return ConnectionKind.Ssh;
        }
        return ConnectionKind.Direct;
    }
}
