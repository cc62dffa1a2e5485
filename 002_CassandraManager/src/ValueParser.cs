/*
 * Converts text into .NET values for database column types, and also infers a type from raw text
 * or checks text against a given type. The numeric parsers use the invariant culture. The double
 * and float forms first compare the lower-cased text with two table strings that stand for NaN and
 * positive infinity. The Try forms return false on bad input, while the Parse forms throw either
 * framework exceptions or a MessageLengthException that carries the offending text. Timestamp,
 * date and time text is read either as a plain integer count of milliseconds or through a compiled
 * regex whose numbered groups GroupValue turns into ints. InferCqlType runs the Try parsers and
 * shape checks in a fixed order and returns the first match, falling back to Varchar.
 */
using System;
using System.Globalization;
using System.Net;
using System.Numerics;
using System.Text.RegularExpressions;

// ReSharper disable CheckNamespace

internal static class ValueParser
{
    /// <summary>
    /// This epoch is UTC, unlike CqlText.Epoch. Millisecond counts in TryParseTimestamp and
    /// TryParseDate are measured from it.
    /// </summary>
    private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    /// <summary>
    /// TryParseTimestamp reads groups 1, 2, 3, 5, 6, 8, 10, 12 and 13 of this pattern by number.
    /// Changing the pattern's group layout changes which parts land in which field.
    /// </summary>
    private static readonly Regex TimestampPattern = new Regex(EmbeddedStringTable.GetString(1324665517), RegexOptions.Compiled | RegexOptions.CultureInvariant);
    private static readonly Regex DatePattern = new Regex(EmbeddedStringTable.GetString(1324665410), RegexOptions.Compiled | RegexOptions.CultureInvariant);
    private static readonly Regex TimePattern = new Regex(EmbeddedStringTable.GetString(1324665377), RegexOptions.Compiled | RegexOptions.CultureInvariant);
    /// <summary>
    /// The three shape patterns ignore case and are used only by the LooksLike helpers, which trim
    /// the text first.
    /// </summary>
    private static readonly Regex PointPattern = new Regex(EmbeddedStringTable.GetString(1324665355), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
    private static readonly Regex LineStringPattern = new Regex(EmbeddedStringTable.GetString(1324665824), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);
    private static readonly Regex PolygonPattern = new Regex(EmbeddedStringTable.GetString(1324665820), RegexOptions.IgnoreCase | RegexOptions.Compiled | RegexOptions.CultureInvariant);

    public static bool TryParseDouble(string text, out double value)
    {
        // The special spellings are compared in lower-cased form, so they match in any letter
        // case. double.TryParse still receives the original text.
        string lower = text.ToLowerInvariant();
        if (lower == EmbeddedStringTable.GetString(1324665783))
        {
            value = double.NaN;
            return true;
        }
        if (lower == EmbeddedStringTable.GetString(1324665761))
        {
            value = double.PositiveInfinity;
            return true;
        }
        // NumberStyles.Float accepts a sign, a decimal point, an exponent and surrounding
        // whitespace, but not thousands separators. So "1e3" gives 1000, while "1,000" fails.
        return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    public static double ParseDouble(string text)
    {
        // This repeats the special-value checks of TryParseDouble, so the two stay in step.
        // Unparseable text makes double.Parse throw FormatException.
        string lower = text.ToLowerInvariant();
        if (lower == EmbeddedStringTable.GetString(1324665783))
        {
            return double.NaN;
        }
        if (lower == EmbeddedStringTable.GetString(1324665761))
        {
            return double.PositiveInfinity;
        }
        return double.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    public static bool TryParseFloat(string text, out float value)
    {
        // Uses the same two special spellings as the double parser, mapped to the float constants.
        string lower = text.ToLowerInvariant();
        if (lower == EmbeddedStringTable.GetString(1324665783))
        {
            value = float.NaN;
            return true;
        }
        if (lower == EmbeddedStringTable.GetString(1324665761))
        {
            value = float.PositiveInfinity;
            return true;
        }
        return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
    }

    public static float ParseFloat(string text)
    {
        string lower = text.ToLowerInvariant();
        if (lower == EmbeddedStringTable.GetString(1324665783))
        {
            return float.NaN;
        }
        if (lower == EmbeddedStringTable.GetString(1324665761))
        {
            return float.PositiveInfinity;
        }
        return float.Parse(text, NumberStyles.Float, CultureInfo.InvariantCulture);
    }

    public static bool TryParseDecimal(string text, out decimal value)
    {
        // NumberStyles.Any also allows thousands separators, parentheses and a currency symbol.
        // For example, "1,000" gives 1000 and "(5)" gives -5.
        return decimal.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out value);
    }

    public static decimal ParseDecimal(string text)
    {
        return decimal.Parse(text, NumberStyles.Any, CultureInfo.InvariantCulture);
    }

    public static bool TryParseInt(string text, out int value)
    {
        // NumberStyles.Integer accepts a sign and surrounding whitespace, but no decimal point, so
        // "+5" parses and "5.0" fails.
        return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
    }

    public static int ParseInt(string text)
    {
        return int.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Values outside the 16-bit range make short.Parse throw OverflowException.
    /// </summary>
    public static short ParseShort(string text)
    {
        return short.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Values outside -128 to 127 throw OverflowException, so "128" fails here.
    /// </summary>
    public static sbyte ParseSByte(string text)
    {
        return sbyte.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// BigInteger has no size limit, so any integer text of any length succeeds here.
    /// </summary>
    public static bool TryParseVarint(string text, out BigInteger value)
    {
        return BigInteger.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
    }

    public static BigInteger ParseVarint(string text)
    {
        return BigInteger.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    public static bool TryParseLong(string text, out long value)
    {
        return long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
    }

    public static long ParseLong(string text)
    {
        return long.Parse(text, NumberStyles.Integer, CultureInfo.InvariantCulture);
    }

    public static bool TryParseBoolean(string text, out bool value)
    {
        string lower = text.ToLowerInvariant();
        // Two spellings are accepted for each value, and they are compared after lower-casing.
        if (lower == EmbeddedStringTable.GetString(1324675243) || lower == EmbeddedStringTable.GetString(1324665774))
        {
            value = true;
            return true;
        }
        if (lower == EmbeddedStringTable.GetString(1324675263) || lower == EmbeddedStringTable.GetString(1324665757))
        {
            value = false;
            return true;
        }
        // On failure the out value is set to false, so callers must check the return value before
        // using it.
        value = false;
        return false;
    }

    public static bool ParseBoolean(string text)
    {
        if (TryParseBoolean(text, out bool value))
        {
            return value;
        }
        // This reuses the exception type with the input text and a table string as its arguments.
        throw new MessageLengthException(text, EmbeddedStringTable.GetString(1324676313));
    }

    public static bool TryParseUuid(string text, out Guid value)
    {
        // Guid.TryParse accepts several layouts, with or without hyphens and braces.
        return Guid.TryParse(text, out value);
    }

    public static Guid ParseUuid(string text)
    {
        return Guid.Parse(text);
    }

    public static bool TryParseTimeuuid(string text, out Guid value)
    {
        // Accepts the same inputs as TryParseUuid.
        return Guid.TryParse(text, out value);
    }

    public static Guid ParseTimeuuid(string text)
    {
        return Guid.Parse(text);
    }

    public static bool TryParseBlob(string text, out byte[] value)
    {
        // The error object built by the private overload is discarded here.
        return TryParseBlob(text, out value, out _);
    }

    public static byte[] ParseBlob(string text)
    {
        if (TryParseBlob(text, out byte[] value, out var error))
        {
            return value;
        }
        // This throws the MessageLengthException prepared by the private overload.
        throw error;
    }

    private static bool TryParseBlob(string text, out byte[] bytes, out Exception error)
    {
        bytes = null;
        error = null;
        int index = 0;
        // When the text starts with the two-character table prefix, parsing begins after it.
        if (text.StartsWith(EmbeddedStringTable.GetString(1324679051)))
        {
            index = 2;
        }
        // An odd count of hex digits fails before anything is allocated, which also ensures that
        // each pair read below stays inside the string.
        if ((text.Length - index) % 2 == 1)
        {
            error = new MessageLengthException(text, EmbeddedStringTable.GetString(1324674842), EmbeddedStringTable.GetString(1324665739));
            return false;
        }
        // Each byte takes two digits. For text without the prefix, the digits 0a1F give a 2-byte
        // array holding 0x0A and 0x1F.
        bytes = new byte[(text.Length - index) >> 1];
        int byteIndex = 0;
        for (; index < text.Length; index++)
        {
            if (!TryParseHexDigit(text[index], out int digit))
            {
                error = new MessageLengthException(text, EmbeddedStringTable.GetString(1324674842), $"{EmbeddedStringTable.GetString(1324679134)}{text[index]}{EmbeddedStringTable.GetString(1324665669)}{index}{EmbeddedStringTable.GetString(1324673714)}");
                return false;
            }
            // The first digit of a pair becomes the high nibble, e.g. 'a' gives 0xA0.
            bytes[byteIndex] = (byte)(digit << 4);
            // This moves to the second digit of the pair. The loop's own increment then steps past
            // the pair as a whole.
            index++;
            if (!TryParseHexDigit(text[index], out digit))
            {
                error = new MessageLengthException(text, EmbeddedStringTable.GetString(1324674842), $"{EmbeddedStringTable.GetString(1324679134)}{text[index]}{EmbeddedStringTable.GetString(1324665669)}{index}{EmbeddedStringTable.GetString(1324673714)}");
                return false;
            }
            // The low nibble only fills the four bits left empty by the shift, so this addition
            // never carries.
            bytes[byteIndex] += (byte)digit;
            byteIndex++;
        }
        return true;
    }

    /// <summary>
    /// Accepts only ASCII hex digits. The subtracted offset depends on the range: 48 for '0' to
    /// '9', 55 for upper case ('A', code 65, gives 10), and 87 for lower case ('f', code 102, gives
    /// 15).
    /// </summary>
    private static bool TryParseHexDigit(char c, out int value)
    {
        int code = c;
        if (code >= 48 && code <= 57)
        {
            value = code - (code < 58 ? 48 : code < 97 ? 55 : 87);
            return true;
        }
        if (code >= 65 && code <= 70)
        {
            value = code - (code < 58 ? 48 : code < 97 ? 55 : 87);
            return true;
        }
        if (code >= 97 && code <= 102)
        {
            value = code - (code < 58 ? 48 : code < 97 ? 55 : 87);
            return true;
        }
        value = 0;
        return false;
    }

    public static bool TryParseTimestamp(string text, out DateTimeOffset value)
    {
        value = DateTimeOffset.MinValue;
        // Text without a hyphen must be a whole millisecond count from the UTC epoch, so "1000"
        // gives 1970-01-01 00:00:01 +00:00. A value such as -5 contains a hyphen and is therefore
        // matched against the pattern instead.
        if (!text.Contains("-"))
        {
            if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long millisSinceEpoch))
            {
                return false;
            }
            try
            {
                var utc = Epoch.AddMilliseconds(millisSinceEpoch);
                value = new DateTimeOffset(utc, TimeSpan.Zero);
            }
            catch (ArgumentOutOfRangeException)
            {
                // AddMilliseconds throws when the result falls outside the DateTime range, which
                // is turned into false here.
                return false;
            }
            return true;
        }
        var match = TimestampPattern.Match(text);
        if (!match.Success)
        {
            return false;
        }
        // Optional groups that did not match read as 0 through GroupValue, so a date-only match
        // gives midnight.
        int year = GroupValue(match.Groups[1]);
        int month = GroupValue(match.Groups[2]);
        int day = GroupValue(match.Groups[3]);
        int hour = GroupValue(match.Groups[5]);
        int minute = GroupValue(match.Groups[6]);
        int seconds = GroupValue(match.Groups[8]);
        int millis = GroupValue(match.Groups[10]);
        int offset = GroupValue(match.Groups[13]);
        // The offset is read as hhmm digits, so 0530 gives 5*60+30 = 330 minutes. When group 12
        // equals the table sign string, the offset is negated.
        int offsetMinutes = (offset / 100 * 60) + (offset % 100);
        if (match.Groups[12].Value == EmbeddedStringTable.GetString(1324665655))
        {
            offsetMinutes *= -1;
        }
        try
        {
            // Invalid parts such as month 13 or February 30 throw ArgumentOutOfRangeException. So
            // does an offset beyond 14 hours, e.g. 1500, which is 900 minutes. The catch turns
            // each of these into false. The DateTime kind is Unspecified, which lets the
            // constructor accept any explicit offset.
            var dt = new DateTime(year, month, day, hour, minute, seconds, millis);
            value = new DateTimeOffset(dt, TimeSpan.FromMinutes(offsetMinutes));
        }
        catch (ArgumentOutOfRangeException)
        {
            return false;
        }
        return true;
    }

    public static DateTimeOffset ParseTimestamp(string text)
    {
        if (!TryParseTimestamp(text, out DateTimeOffset value))
        {
            throw new MessageLengthException(text, EmbeddedStringTable.GetString(1324676209));
        }
        return value;
    }

    private static int GroupValue(Group group)
    {
        // A matched group is parsed with NumberStyles.None, so it must be plain digits. A sign,
        // whitespace or a value too large for an int throws FormatException or OverflowException,
        // which the callers here do not catch.
        return !group.Success ? 0 : int.Parse(group.Value, NumberStyles.None, CultureInfo.InvariantCulture);
    }

    public static bool TryParseDate(string text, out DateTime value)
    {
        value = DateTime.MinValue;
        // Text lacking the table separator is read as milliseconds from the UTC epoch and keeps
        // any time of day. For example, 86400000 gives 1970-01-02 00:00 with Utc kind.
        if (text.IndexOf(EmbeddedStringTable.GetString(1324665655)) == -1)
        {
            if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number))
            {
                return false;
            }
            try
            {
                value = Epoch.AddMilliseconds(number);
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
            return true;
        }
        var match = DatePattern.Match(text);
        if (!match.Success)
        {
            return false;
        }
        int year = GroupValue(match.Groups[1]);
        int month = GroupValue(match.Groups[2]);
        int day = GroupValue(match.Groups[3]);
        try
        {
            // The pattern branch yields an Unspecified-kind date at midnight. An impossible day
            // falls into the catch below.
            value = new DateTime(year, month, day);
        }
        catch (ArgumentOutOfRangeException)
        {
            return false;
        }
        return true;
    }

    public static DateTime ParseDate(string text)
    {
        if (!TryParseDate(text, out DateTime value))
        {
            throw new MessageLengthException(text, EmbeddedStringTable.GetString(1324676563));
        }
        return value;
    }

    public static bool TryParseTime(string text, out DateTime value)
    {
        value = DateTime.MinValue;
        // Text lacking the table separator is read as milliseconds from DateTime.MinValue, so
        // 3600000 gives 01:00:00 on 0001-01-01.
        if (text.IndexOf(EmbeddedStringTable.GetString(1324665157)) == -1)
        {
            if (!long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out long number))
            {
                return false;
            }
            try
            {
                value = DateTime.MinValue.AddMilliseconds(number);
            }
            catch (ArgumentOutOfRangeException)
            {
                return false;
            }
            return true;
        }
        var match = TimePattern.Match(text);
        if (!match.Success)
        {
            return false;
        }
        int hour = GroupValue(match.Groups[1]);
        int minute = GroupValue(match.Groups[2]);
        int second = GroupValue(match.Groups[3]);
        int millis = GroupValue(match.Groups[5]);
        // The TimeSpan constructor accepts components above their usual range, so an hour of 25
        // moves the result onto the next day.
        value = DateTime.MinValue.Add(new TimeSpan(0, hour, minute, second, millis));
        return true;
    }

    public static DateTime ParseTime(string text)
    {
        if (!TryParseTime(text, out DateTime value))
        {
            throw new MessageLengthException(text, EmbeddedStringTable.GetString(1324676572));
        }
        return value;
    }

    public static bool TryParseInet(string text, out IPAddress value)
    {
        // IPAddress.TryParse also accepts a bare integer as an IPv4 address, e.g. "10" is read as
        // 0.0.0.10.
        return IPAddress.TryParse(text, out value);
    }

    public static IPAddress ParseInet(string text)
    {
        try
        {
            return IPAddress.Parse(text);
        }
        catch (FormatException ex)
        {
            // The original FormatException is kept as the inner exception.
            throw new MessageLengthException(text, EmbeddedStringTable.GetString(1324676148), ex);
        }
    }

    private static bool LooksLikeMap(string text)
    {
        string s = text.Trim(' ', '\r', '\n', '\t');
        // The separator test is what tells a map apart from a set. Any text that passes this check
        // also passes LooksLikeSet, so the map check must run first.
        return s.StartsWith(EmbeddedStringTable.GetString(1324679139)) && s.EndsWith(EmbeddedStringTable.GetString(1324665663)) && s.IndexOf(EmbeddedStringTable.GetString(1324665157)) != -1;
    }

    private static bool LooksLikeSet(string text)
    {
        string s = text.Trim(' ', '\r', '\n', '\t');
        return s.StartsWith(EmbeddedStringTable.GetString(1324679139)) && s.EndsWith(EmbeddedStringTable.GetString(1324665663));
    }

    private static bool LooksLikeList(string text)
    {
        string s = text.Trim(' ', '\r', '\n', '\t');
        return s.StartsWith(EmbeddedStringTable.GetString(1324675628)) && s.EndsWith(EmbeddedStringTable.GetString(1324675604));
    }

    private static bool LooksLikeVector(string text)
    {
        string s = text.Trim(' ', '\r', '\n', '\t');
        return s.StartsWith(EmbeddedStringTable.GetString(1324675628)) && s.EndsWith(EmbeddedStringTable.GetString(1324675604));
    }

    private static bool LooksLikePoint(string text)
    {
        string s = text.Trim(' ', '\r', '\n', '\t');
        // The text is trimmed first, so surrounding whitespace and line breaks do not affect the
        // match.
        return PointPattern.IsMatch(s);
    }

    private static bool LooksLikeLineString(string text)
    {
        string s = text.Trim(' ', '\r', '\n', '\t');
        return LineStringPattern.IsMatch(s);
    }

    private static bool LooksLikePolygon(string text)
    {
        string s = text.Trim(' ', '\r', '\n', '\t');
        return PolygonPattern.IsMatch(s);
    }

    /// <summary>
    /// The order decides the result. Narrower numbers come first, so "42" gives Int, "3000000000"
    /// gives Bigint, and a 20-digit number gives Varint. "1.5" gives Float, because float is tried
    /// before double. "1,000" passes only the decimal parser and gives Decimal.
    /// </summary>
    public static CqlType InferCqlType(string text)
    {
        if (TryParseInt(text, out _))
        {
            return CqlType.Int;
        }
        if (TryParseLong(text, out _))
        {
            return CqlType.Bigint;
        }
        if (TryParseVarint(text, out _))
        {
            return CqlType.Varint;
        }
        if (TryParseFloat(text, out _))
        {
            return CqlType.Float;
        }
        if (TryParseDouble(text, out _))
        {
            return CqlType.Double;
        }
        if (TryParseDecimal(text, out _))
        {
            return CqlType.Decimal;
        }
        if (TryParseDate(text, out _))
        {
            return CqlType.Date;
        }
        if (TryParseTime(text, out _))
        {
            return CqlType.Time;
        }
        if (TryParseTimestamp(text, out _))
        {
            return CqlType.Timestamp;
        }
        if (TryParseBoolean(text, out _))
        {
            return CqlType.Boolean;
        }
        if (TryParseUuid(text, out _))
        {
            return CqlType.Uuid;
        }
        if (TryParseTimeuuid(text, out _))
        {
            return CqlType.Timeuuid;
        }
        // Even-length hex text that no earlier parser accepted is reported as Blob. Digit-only hex
        // such as "1234" has already matched Int.
        if (TryParseBlob(text, out _))
        {
            return CqlType.Blob;
        }
        if (TryParseInet(text, out _))
        {
            return CqlType.Inet;
        }
        // The geometry shapes are tested before the bracket checks for collections.
        if (LooksLikePoint(text))
        {
            return CqlType.Point;
        }
        if (LooksLikeLineString(text))
        {
            return CqlType.LineString;
        }
        if (LooksLikePolygon(text))
        {
            return CqlType.Polygon;
        }
        if (LooksLikeMap(text))
        {
            return CqlType.Map;
        }
        if (LooksLikeSet(text))
        {
            return CqlType.Set;
        }
        if (LooksLikeList(text))
        {
            return CqlType.List;
        }
        if (LooksLikeVector(text))
        {
            return CqlType.Vector;
        }
        return CqlType.Varchar;
    }

    /// <summary>
    /// Custom and the text types accept any input. Counter, Smallint and Tinyint are checked
    /// against the 64-, 16- and 8-bit ranges respectively. Collections get only
    /// a bracket-shape check, not element validation. UserType, Tuple and unlisted types throw
    /// instead of returning false.
    /// </summary>
    public static bool IsValidForType(string text, CqlType type)
    {
        switch (type)
        {
            case CqlType.Custom:
            case CqlType.Ascii:
            case CqlType.Text:
            case CqlType.Varchar:
                return true;
            case CqlType.Bigint:
                return TryParseLong(text, out _);
            case CqlType.Blob:
                return TryParseBlob(text, out _);
            case CqlType.Boolean:
                return TryParseBoolean(text, out _);
            case CqlType.Counter:
                return TryParseLong(text, out _);
            case CqlType.Int:
                return TryParseInt(text, out _);
            case CqlType.Smallint:
                // Smallint and Tinyint call the framework TryParse directly, because this class
                // has no Try form for them.
                return short.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
            case CqlType.Tinyint:
                return sbyte.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out _);
            case CqlType.Decimal:
                return TryParseDecimal(text, out _);
            case CqlType.Double:
                return TryParseDouble(text, out _);
            case CqlType.Float:
                return TryParseFloat(text, out _);
            case CqlType.Varint:
                return TryParseVarint(text, out _);
            case CqlType.Timestamp:
                return TryParseTimestamp(text, out _);
            case CqlType.Uuid:
                return TryParseUuid(text, out _);
            case CqlType.Timeuuid:
                return TryParseTimeuuid(text, out _);
            case CqlType.Inet:
                return TryParseInet(text, out _);
            case CqlType.Date:
                return TryParseDate(text, out _);
            case CqlType.Time:
                return TryParseTime(text, out _);
            case CqlType.Map:
                return LooksLikeMap(text);
            case CqlType.Set:
                return LooksLikeSet(text);
            case CqlType.List:
                return LooksLikeList(text);
            case CqlType.Vector:
                return LooksLikeVector(text);
            case CqlType.UserType:
            case CqlType.Tuple:
                throw new MessageLengthException(EmbeddedStringTable.GetString(1324665639));
            default:
                // The message includes the type's name from CqlTypeMapper.ToTypeName, placed
                // between two table strings.
                throw new MessageLengthException(EmbeddedStringTable.GetString(1324665612) + CqlTypeMapper.ToTypeName(type) + EmbeddedStringTable.GetString(1324673351));
        }
    }
}
