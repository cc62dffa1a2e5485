/*
 * Converts byte arrays to hex text with a string-table prefix and per-byte format, parses such
 * text back with or without that prefix, and compares byte arrays element by element.
 */
using System.Text;

/// <summary>
/// Conversions between byte arrays and hexadecimal text.
/// </summary>
internal static class HexUtil
{
    public static string ToHexString(byte[] bytes)
    {
        StringBuilder builder = new StringBuilder(EmbeddedStringTable.GetString(1324679051));
        foreach (byte value in bytes)
        {
            builder.Append(value.ToString(EmbeddedStringTable.GetString(1324666601)));
        }
        return builder.ToString();
    }

    public static byte[] FromHexString(string text)
    {
        int position = 0;
        // When the prefix is present, parsing starts two characters in; positions in error
        // messages still count from the start of the text.
        if (text.StartsWith(EmbeddedStringTable.GetString(1324679051)))
        {
            position = 2;
        }
        // An odd count of remaining digits cannot form whole bytes and throws ParseException2.
        if ((text.Length - position) % 2 == 1)
        {
            throw new ParseException2(EmbeddedStringTable.GetString(1324665739));
        }
        byte[] bytes = new byte[(text.Length - position) >> 1];
        int index = 0;
        // Each pass reads two characters: the first becomes the high four bits and the second is
        // added as the low four. Example without the prefix: "1f" gives 1 << 4 = 16, plus 15, so
        // 31.
        for (; position < text.Length; position++)
        {
            bytes[index] = (byte)(HexDigitValue(text[position], position) << 4);
            position++;
            bytes[index] += (byte)HexDigitValue(text[position], position);
            index++;
        }
        return bytes;
    }

    public static int HexDigitValue(char digit, int position)
    {
        int code = digit;
        if ((code < '0' || code > '9') && (code < 'A' || code > 'F') && (code < 'a' || code > 'f'))
        {
            string message;
            // A position of -1 picks the message that leaves the position out.
            if (position == -1)
            {
                message = $"{EmbeddedStringTable.GetString(1324679134)}{digit}{EmbeddedStringTable.GetString(1324675570)}";
            }
            else
            {
                message = $"{EmbeddedStringTable.GetString(1324679134)}{digit}{EmbeddedStringTable.GetString(1324665669)}{position}{EmbeddedStringTable.GetString(1324673714)}";
            }
            throw new ParseException2(message);
        }
        // Subtracts 48 for digits, 55 for upper-case letters and 87 for lower-case ones: '7' (55)
        // gives 7, 'B' (66) gives 11 and 'b' (98) gives 11.
        return code - (code < 58 ? 48 : code < 97 ? 55 : 87);
    }

    public static bool BytesEqual(byte[] first, byte[] second)
    {
        // Arrays of different length are unequal at once; otherwise the first differing byte
        // returns false.
        if (first.Length != second.Length)
        {
            return false;
        }
        for (int index = 0; index < first.Length; index++)
        {
            if (first[index] != second[index])
            {
                return false;
            }
        }
        return true;
    }
}
