/*
 * Converts DisplayMode values to and from their text form. None and Inherit both become an empty
 * string, and any text other than the two known strings parses back to None, so Inherit does not
 * survive a round trip.
 */
using System;

internal static class ModeConverter
{
    public static string ToText(DisplayMode mode)
    {
        switch (mode)
        {
            case DisplayMode.None:
            case DisplayMode.Inherit:
                return string.Empty;
            case DisplayMode.Compact:
                return EmbeddedStringTable.GetString(1324678328);
            case DisplayMode.Expanded:
                return EmbeddedStringTable.GetString(1324664129);
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324664139));
        }
    }

    public static DisplayMode FromText(string text)
    {
        if (text == EmbeddedStringTable.GetString(1324678328))
        {
            return DisplayMode.Compact;
        }
        if (text == EmbeddedStringTable.GetString(1324664129))
        {
            return DisplayMode.Expanded;
        }
        return DisplayMode.None;
    }
}
