/*
 * Converts FeatureFlags to and from text. FormatFlags walks ten flags in a fixed order and joins
 * the names of those that are set, with a separator string between them. ParseFlags splits text on
 * spaces and commas and ORs together each recognised name. Both directions take names from the
 * same string-table entries, so the name produced for a flag is the one that parses back to it.
 */
using System;

internal static class FlagsFormatter
{
    /// <summary>
    /// Output order follows these calls, not the order in which bits were set. For Flag8|Flag1 the
    /// result is Flag1's name, the separator, then Flag8's name. None yields an empty string.
    /// </summary>
    public static string FormatFlags(FeatureFlags flags)
    {
        var text = string.Empty;
        text = AppendFlag(text, flags, FeatureFlags.Flag1);
        text = AppendFlag(text, flags, FeatureFlags.Flag2);
        text = AppendFlag(text, flags, FeatureFlags.Flag4);
        text = AppendFlag(text, flags, FeatureFlags.Flag8);
        text = AppendFlag(text, flags, FeatureFlags.Flag16);
        text = AppendFlag(text, flags, FeatureFlags.Flag32);
        text = AppendFlag(text, flags, FeatureFlags.Flag64);
        text = AppendFlag(text, flags, FeatureFlags.Flag128);
        text = AppendFlag(text, flags, FeatureFlags.Flag256);
        text = AppendFlag(text, flags, FeatureFlags.Flag512);
        return text;
    }

    private static string AppendFlag(string text, FeatureFlags flags, FeatureFlags flag)
    {
        var result = text;
        // Tests that every bit of flag is present. The separator is added only once a name is
        // already in the text, so the result never starts with one.
        if ((flags & flag) == flag)
        {
            if (result != string.Empty)
                result += EmbeddedStringTable.GetString(1324675284);

            result += GetFlagName(flag);
        }

        return result;
    }

    public static FeatureFlags ParseFlags(string text)
    {
        var flags = FeatureFlags.None;
        // Empty pieces from repeated spaces or commas are dropped. Unknown names map to None and
        // so change nothing, and duplicates are harmless because OR-ing the same flag twice has no
        // further effect. Null text throws at Split.
        foreach (var part in text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries))
            flags |= ParseFlag(part);

        return flags;
    }

    private static FeatureFlags ParseFlag(string name)
    {
        // Name comparison is exact and case-sensitive.
        if (name == EmbeddedStringTable.GetString(1324664279))
            return FeatureFlags.Flag1;
        if (name == EmbeddedStringTable.GetString(1324664257))
            return FeatureFlags.Flag2;
        if (name == EmbeddedStringTable.GetString(1324664245))
            return FeatureFlags.Flag4;
        if (name == EmbeddedStringTable.GetString(1324664267))
            return FeatureFlags.Flag8;
        if (name == EmbeddedStringTable.GetString(1324664194))
            return FeatureFlags.Flag16;
        if (name == EmbeddedStringTable.GetString(1324664217))
            return FeatureFlags.Flag32;
        if (name == EmbeddedStringTable.GetString(1324664225))
            return FeatureFlags.Flag64;
        if (name == EmbeddedStringTable.GetString(1324664237))
            return FeatureFlags.Flag128;
        if (name == EmbeddedStringTable.GetString(1324664207))
            return FeatureFlags.Flag256;
        if (name == EmbeddedStringTable.GetString(1324664190))
            return FeatureFlags.Flag512;

        return FeatureFlags.None;
    }

    private static string GetFlagName(FeatureFlags flag)
    {
        // Only single flags or None are accepted; a combined value falls to default and throws.
        // FormatFlags avoids this by passing one flag at a time.
        switch (flag)
        {
            case FeatureFlags.None:
                return string.Empty;
            case FeatureFlags.Flag1:
                return EmbeddedStringTable.GetString(1324664279);
            case FeatureFlags.Flag2:
                return EmbeddedStringTable.GetString(1324664257);
            case FeatureFlags.Flag4:
                return EmbeddedStringTable.GetString(1324664245);
            case FeatureFlags.Flag64:
                return EmbeddedStringTable.GetString(1324664225);
            case FeatureFlags.Flag128:
                return EmbeddedStringTable.GetString(1324664237);
            case FeatureFlags.Flag8:
                return EmbeddedStringTable.GetString(1324664267);
            case FeatureFlags.Flag32:
                return EmbeddedStringTable.GetString(1324664217);
            case FeatureFlags.Flag16:
                return EmbeddedStringTable.GetString(1324664194);
            case FeatureFlags.Flag256:
                return EmbeddedStringTable.GetString(1324664207);
            case FeatureFlags.Flag512:
                return EmbeddedStringTable.GetString(1324664190);
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324664173));
        }
    }
}
