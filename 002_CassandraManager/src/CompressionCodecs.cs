/*
 * Converts between CompressionKind values and codec name strings taken from EmbeddedStringTable.
 * GetCodecName maps None, Snappy and LZ4 to names and throws for any other value. ParseCodec goes
 * the other way and uses a caller-supplied fallback. GetCodecNames runs every value reported by
 * Enum.GetValues through GetCodecName.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal static class CompressionCodecs
{
    internal static string GetCodecName(CompressionKind kind)
    {
        switch (kind)
        {
            case CompressionKind.None:
                return EmbeddedStringTable.GetString(1324722220);
            case CompressionKind.Snappy:
                return EmbeddedStringTable.GetString(1324722201);
            case CompressionKind.LZ4:
                return EmbeddedStringTable.GetString(1324722180);
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324722190), (object)kind, (string)null);
        }
    }

    internal static CompressionKind ParseCodec(string name, CompressionKind defaultKind)
    {
        // Only the input is upper-cased, and the table strings are compared as stored. A null name
        // throws here from ToUpperInvariant.
        string upperName = name.ToUpperInvariant();
        if (upperName == EmbeddedStringTable.GetString(1324722683))
        {
            return CompressionKind.None;
        }
        if (upperName == EmbeddedStringTable.GetString(1324722660))
        {
            return CompressionKind.Snappy;
        }
        // This branch uses the same table entry that GetCodecName returns for LZ4, while None and
        // Snappy are matched against entries other than the ones GetCodecName returns for them.
        if (upperName == EmbeddedStringTable.GetString(1324722180))
        {
            return CompressionKind.LZ4;
        }
        // An unrecognised name gives the caller's default instead of an exception.
        return defaultKind;
    }

    internal static IEnumerable<string> GetCodecNames()
    {
        // Evaluation is deferred, so GetCodecName runs for each enum value only when the sequence
        // is enumerated.
        return Enumerable.Select<CompressionKind, string>(Enumerable.Cast<CompressionKind>((System.Collections.IEnumerable)Enum.GetValues(typeof(CompressionKind))), (Func<CompressionKind, string>)((CompressionKind kind) => GetCodecName(kind)));
    }
}
