/*
 * Maps each of eight SortDirection members to an embedded text and back again. Both methods use
 * the same string-table keys for each member, so ToText followed by FromText returns the original
 * value. ToText throws for any value outside its eight cases. FromText never throws and falls back
 * to none for null or unrecognised text.
 */
using System;

internal static class EnumTextConverter
{
    /// <summary>
    /// Each case must use the same key as its branch in FromText, or a round trip through text will
    /// change the value.
    /// </summary>
    public static string ToText(SortDirection value)
    {
        string text;

        switch (value)
        {
            case SortDirection.none:
                text = EmbeddedStringTable.GetString(1324633167);
                break;

            case SortDirection.ascii:
                text = EmbeddedStringTable.GetString(1324633144);
                break;

            case SortDirection.bigint:
                text = EmbeddedStringTable.GetString(1324633125);
                break;

            case SortDirection.blob:
                text = EmbeddedStringTable.GetString(1324633135);
                break;

            case SortDirection.boolean:
                text = EmbeddedStringTable.GetString(1324633115);
                break;

            case SortDirection.count:
                text = EmbeddedStringTable.GetString(1324676270);
                break;

            case SortDirection.DateTimeOffset:
                text = EmbeddedStringTable.GetString(1324633094);
                break;

            case SortDirection.ts_id:
                text = EmbeddedStringTable.GetString(1324633587);
                break;

            default:
                // Reached for any SortDirection value without a case, including an out-of-range
                // integer cast to the enum.
                throw new InvalidOperationException();
        }
        return text;
    }

    public static SortDirection FromText(string text)
    {
        SortDirection result = SortDirection.none;

        // Null maps to none without reading the string table.
        if (text == null)
            return result;

        // String equality here is ordinal and case-sensitive. Text that matches no branch leaves
        // result at none, so an unknown value looks the same as the none text.
        if (text == EmbeddedStringTable.GetString(1324633167))
            result = SortDirection.none;
        else if (text == EmbeddedStringTable.GetString(1324633144))
            result = SortDirection.ascii;
        else if (text == EmbeddedStringTable.GetString(1324633125))
            result = SortDirection.bigint;
        else if (text == EmbeddedStringTable.GetString(1324633135))
            result = SortDirection.blob;
        else if (text == EmbeddedStringTable.GetString(1324633115))
            result = SortDirection.boolean;
        else if (text == EmbeddedStringTable.GetString(1324676270))
            result = SortDirection.count;
        else if (text == EmbeddedStringTable.GetString(1324633094))
            result = SortDirection.DateTimeOffset;
        else if (text == EmbeddedStringTable.GetString(1324633587))
            result = SortDirection.ts_id;

        // Example: the text stored for count returns SortDirection.count, and the same text with
        // different letter case returns none.
        return result;
    }
}
