/*
 * Turns driver values into CQL literal text and display strings. FormatValue picks a formatter
 * from the runtime type alone. Column-typed formatting runs in two stages through
 * FormatColumnValue: ConvertForColumn turns a value into either itself or preformatted text by its
 * column type code, then FormatForType quotes or formats that result by the mapped CQL type. The
 * map, set, list, UDT and tuple formatters call FormatColumnValue on each element, so nested
 * values recurse through both stages. Separators, brackets and patterns come from
 * EmbeddedStringTable, and the class holds no state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Numerics;
using System.Text;
using Cassandra;
using Cassandra.Geometry;

internal static class CqlLiteralFormatter
{
    /// <summary>
    /// DBNull and null are checked first and return the table's null text. Otherwise the switch
    /// matches the runtime type in order; short and sbyte widen to int, and anything unmatched
    /// falls back to ToString.
    /// </summary>
    public static string FormatValue(object value)
    {
        if (value is DBNull || value == null)
        {
            return EmbeddedStringTable.GetString(1324666260);
        }

        switch (value)
        {
            case string text:
                return text;
            case int intValue:
                return FormatInt(intValue);
            case DateTimeOffset offset:
                return FormatOffsetTimestamp(offset);
            case float floatValue:
                return FormatFloat(floatValue);
            case double doubleValue:
                return FormatDouble(doubleValue);
            case DateTime dateTime:
                // The value is first brought to local kind (UTC converted, others kept), then
                // classified: year 1, month 1, day 1 means a bare time, midnight means a bare
                // date, anything else a timestamp. The year test runs first, so DateTime.MinValue
                // becomes time 00:00:00. Example: year 1, month 1, day 1 at 14:30:05.250 gives
                // LocalTime(14, 30, 5, 250000000), milliseconds times 1,000,000 as nanoseconds.
                DateTime local = ToLocalKind(dateTime);
                if (local.Year == 1 && local.Month == 1 && local.Day == 1)
                {
                    return FormatLocalTime(new LocalTime(local.Hour, local.Minute, local.Second, local.Millisecond * 1000000));
                }
                if (local.Hour == 0 && local.Minute == 0 && local.Second == 0 && local.Millisecond == 0)
                {
                    return FormatLocalDate(new LocalDate(local.Year, local.Month, local.Day));
                }
                // The offset is looked up for this specific local time, so a daylight-saving
                // offset follows the value rather than the current clock.
                return FormatOffsetTimestamp(new DateTimeOffset(local, TimeZoneInfo.Local.GetUtcOffset(local)));
            case LocalDate localDate:
                return FormatLocalDate(localDate);
            case LocalTime localTime:
                return FormatLocalTime(localTime);
            case Guid guid:
                return FormatGuid(guid);
            case byte[] bytes:
                return FormatBlob(bytes);
            case long longValue:
                return FormatLong(longValue);
            case bool boolValue:
                return FormatBoolean(boolValue);
            case decimal decimalValue:
                return FormatDecimal(decimalValue);
            case short shortValue:
                return FormatInt(shortValue);
            case sbyte sbyteValue:
                return FormatInt(sbyteValue);
            case IPAddress address:
                return FormatAddress(address);
            case BigInteger bigInteger:
                return FormatBigInteger(bigInteger);
            default:
                return value.ToString();
        }
    }

    /// <summary>
    /// Each entry fills the table pattern with the formatted key and value, each run through
    /// FormatColumnValue with the map's key or value type info. The separator goes before every
    /// entry but the first, judged by builder length, so an empty map yields only the opening and
    /// closing strings.
    /// </summary>
    public static string FormatMap(IDictionary map, MapColumnInfo info)
    {
        StringBuilder builder = new StringBuilder();
        foreach (DictionaryEntry entry in map)
        {
            if (builder.Length != 0)
            {
                builder.Append(EmbeddedStringTable.GetString(1324673739));
            }
            builder.AppendFormat(EmbeddedStringTable.GetString(1324666241),
                FormatColumnValue(entry.Key, info.KeyTypeCode, info.KeyTypeInfo),
                FormatColumnValue(entry.Value, info.ValueTypeCode, info.ValueTypeInfo));
        }
        return EmbeddedStringTable.GetString(1324679139) + builder.ToString() + EmbeddedStringTable.GetString(1324665663);
    }

    /// <summary>
    /// Pretty mode uses an indent and a line-break string from the table; compact mode uses no
    /// indent and a different table string as the break. Field i is written as indent, name,
    /// separator and formatted value, with a comma after every field but the last, and '}' closes
    /// it. Names, ValueTypeCodes, ValueColumnInfos and Values are read by the same index up to
    /// Count, so each must be at least that long.
    /// </summary>
    public static string FormatUdt(UdtData udt, bool pretty)
    {
        string indent;
        string lineBreak;
        if (pretty)
        {
            indent = EmbeddedStringTable.GetString(1324666225);
            lineBreak = EmbeddedStringTable.GetString(1324675686);
        }
        else
        {
            indent = string.Empty;
            lineBreak = EmbeddedStringTable.GetString(1324675284);
        }

        StringBuilder builder = new StringBuilder();
        builder.Append(EmbeddedStringTable.GetString(1324679139) + lineBreak);
        for (int i = 0; i < udt.Count; i++)
        {
            // Values is cast to IList<object> for index access; any other collection type throws
            // InvalidCastException here.
            string fieldValue = FormatColumnValue(((IList<object>)udt.Values)[i], udt.ValueTypeCodes[i], udt.ValueColumnInfos[i]);
            builder.Append($"{indent}{udt.Names[i]}{EmbeddedStringTable.GetString(1324666234)}{fieldValue}");
            if (i != udt.Count - 1)
            {
                builder.Append(',');
            }
            builder.Append(lineBreak);
        }
        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Same layout as FormatUdt without field names, closed by ')'. Compact mode has no line break
    /// at all: two int items 1 and 2 give the opening string, "1", ",", "2" and ")".
    /// </summary>
    public static string FormatTuple(TupleData tuple, bool pretty)
    {
        string indent;
        string lineBreak;
        if (pretty)
        {
            indent = EmbeddedStringTable.GetString(1324666225);
            lineBreak = EmbeddedStringTable.GetString(1324675686);
        }
        else
        {
            indent = string.Empty;
            lineBreak = string.Empty;
        }

        StringBuilder builder = new StringBuilder();
        builder.Append(EmbeddedStringTable.GetString(1324673722) + lineBreak);
        for (int i = 0; i < tuple.Count; i++)
        {
            string itemValue = FormatColumnValue(((IList<object>)tuple.Values)[i], tuple.ValueTypeCodes[i], tuple.ValueColumnInfos[i]);
            builder.Append(indent + itemValue);
            if (i != tuple.Count - 1)
            {
                builder.Append(',');
            }
            builder.Append(lineBreak);
        }
        builder.Append(')');
        return builder.ToString();
    }

    /// <summary>
    /// Writes the date-time with a table pattern in invariant culture, then a sign string chosen
    /// from the offset (zero counts as non-negative), then the offset formatted by a second
    /// pattern.
    /// </summary>
    public static string FormatOffsetTimestamp(DateTimeOffset value)
    {
        string sign = value.Offset.TotalMilliseconds >= 0d
            ? EmbeddedStringTable.GetString(1324666178)
            : EmbeddedStringTable.GetString(1324665655);
        return value.ToString(EmbeddedStringTable.GetString(1324666212), CultureInfo.InvariantCulture)
            + sign
            + value.Offset.ToString(EmbeddedStringTable.GetString(1324666186), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// Formats with the current culture, unlike FormatOffsetDate.
    /// </summary>
    public static string FormatOffsetTime(DateTimeOffset value)
    {
        return value.ToString(EmbeddedStringTable.GetString(1324666167));
    }

    public static string FormatOffsetDate(DateTimeOffset value)
    {
        return value.ToString(EmbeddedStringTable.GetString(1324666150), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The suffix depends on Kind: Utc gets a fixed table suffix, Local gets a sign and the local
    /// offset at that instant, Unspecified gets none. The default branch is reached only by a Kind
    /// value outside those three members.
    /// </summary>
    public static string FormatTimestamp(DateTime value)
    {
        string text = value.ToString(EmbeddedStringTable.GetString(1324666212), CultureInfo.InvariantCulture);
        switch (value.Kind)
        {
            case DateTimeKind.Utc:
                return text + EmbeddedStringTable.GetString(1324666139);
            case DateTimeKind.Local:
                TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(value);
                string sign = offset.TotalMilliseconds >= 0d
                    ? EmbeddedStringTable.GetString(1324666178)
                    : EmbeddedStringTable.GetString(1324665655);
                return text + sign + offset.ToString(EmbeddedStringTable.GetString(1324666186), CultureInfo.InvariantCulture);
            case DateTimeKind.Unspecified:
                return text;
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324666119));
        }
    }

    /// <summary>
    /// Timestamps, dates and times already held as raw numbers are written as plain invariant
    /// integers, as are the int date and long time below.
    /// </summary>
    public static string FormatLongTimestamp(long value)
    {
        return FormatLong(value);
    }

    public static string FormatLocalDate(LocalDate value)
    {
        return value.ToString();
    }

    public static string FormatDateTimeAsDate(DateTime value)
    {
        // Converts to local kind first, then formats with a table pattern in the current culture;
        // FormatDateTimeAsTime below does the same with another pattern.
        return ToLocalKind(value).ToString(EmbeddedStringTable.GetString(1324666167));
    }

    public static string FormatIntDate(int value)
    {
        return FormatInt(value);
    }

    public static string FormatLocalTime(LocalTime value)
    {
        return value.ToString();
    }

    /// <summary>
    /// Only the Hours, Minutes, Seconds and Milliseconds components are used, so whole days drop
    /// out: 1.02:03:04.5 becomes LocalTime(2, 3, 4, 500000000).
    /// </summary>
    public static string FormatTimeSpan(TimeSpan value)
    {
        return new LocalTime(value.Hours, value.Minutes, value.Seconds, value.Milliseconds * 1000000).ToString();
    }

    public static string FormatLongTime(long value)
    {
        return FormatLong(value);
    }

    public static string FormatDateTimeAsTime(DateTime value)
    {
        return ToLocalKind(value).ToString(EmbeddedStringTable.GetString(1324666608));
    }

    /// <summary>
    /// Elements use the list's ValueTypeCode and ValueTypeInfo; as in FormatMap the separator is
    /// added only once the builder holds text, and lists have their own opening and closing
    /// strings.
    /// </summary>
    public static string FormatList(IEnumerable items, ListColumnInfo info)
    {
        StringBuilder builder = new StringBuilder();
        foreach (object item in items)
        {
            if (builder.Length != 0)
            {
                builder.Append(EmbeddedStringTable.GetString(1324673739));
            }
            builder.Append(FormatColumnValue(item, info.ValueTypeCode, info.ValueTypeInfo));
        }
        return EmbeddedStringTable.GetString(1324675628) + builder.ToString() + EmbeddedStringTable.GetString(1324675604);
    }

    /// <summary>
    /// Set elements use KeyTypeCode and KeyTypeInfo rather than value fields, and are wrapped in
    /// the same opening and closing strings as FormatMap.
    /// </summary>
    public static string FormatSet(IEnumerable items, SetColumnInfo info)
    {
        StringBuilder builder = new StringBuilder();
        foreach (object item in items)
        {
            if (builder.Length != 0)
            {
                builder.Append(EmbeddedStringTable.GetString(1324673739));
            }
            builder.Append(FormatColumnValue(item, info.KeyTypeCode, info.KeyTypeInfo));
        }
        return EmbeddedStringTable.GetString(1324679139) + builder.ToString() + EmbeddedStringTable.GetString(1324665663);
    }

    /// <summary>
    /// Starts from a table prefix and appends each byte, in array order, formatted with a table
    /// format string; an empty array yields the prefix alone.
    /// </summary>
    public static string FormatBlob(byte[] bytes)
    {
        StringBuilder builder = new StringBuilder(EmbeddedStringTable.GetString(1324679051));
        foreach (byte b in bytes)
        {
            builder.Append(b.ToString(EmbeddedStringTable.GetString(1324666601)));
        }
        return builder.ToString();
    }

    public static string FormatAddress(IPAddress address)
    {
        return address.ToString();
    }

    public static string FormatDouble(double value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    public static string FormatFloat(float value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    public static string FormatDecimal(decimal value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    public static string FormatInt(int value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    public static string FormatGuid(Guid value)
    {
        return value.ToString();
    }

    /// <summary>
    /// False and true map to two separate table strings.
    /// </summary>
    public static string FormatBoolean(bool value)
    {
        if (!value)
        {
            return EmbeddedStringTable.GetString(1324675263);
        }
        return EmbeddedStringTable.GetString(1324675243);
    }

    public static string FormatLong(long value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    public static string FormatBigInteger(BigInteger value)
    {
        return value.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// First stage of column formatting. Null becomes DBNull.Value, which FormatForType turns into
    /// the null text. Scalar types return unchanged for FormatForType to format; temporal, uuid,
    /// inet and varint values become strings here, and collections, UDTs and tuples become full
    /// nested literal text. Each cast expects the CLR type the driver uses for that code, so a
    /// Timestamp must be a DateTimeOffset; another type throws InvalidCastException.
    /// </summary>
    public static object ConvertForColumn(object value, ColumnTypeCode typeCode, IColumnInfo info)
    {
        if (value == null)
        {
            return DBNull.Value;
        }

        switch (typeCode)
        {
            case ColumnTypeCode.Ascii:
            case ColumnTypeCode.Text:
            case ColumnTypeCode.Varchar:
            case ColumnTypeCode.Blob:
            case ColumnTypeCode.Bigint:
            case ColumnTypeCode.Counter:
            case ColumnTypeCode.Boolean:
            case ColumnTypeCode.Decimal:
            case ColumnTypeCode.Float:
            case ColumnTypeCode.Double:
            case ColumnTypeCode.Int:
            case ColumnTypeCode.SmallInt:
            case ColumnTypeCode.TinyInt:
                return value;
            case ColumnTypeCode.Timestamp:
                return FormatOffsetTimestamp((DateTimeOffset)value);
            case ColumnTypeCode.Date:
                return FormatLocalDate((LocalDate)value);
            case ColumnTypeCode.Time:
                return FormatLocalTime((LocalTime)value);
            case ColumnTypeCode.Uuid:
            case ColumnTypeCode.Timeuuid:
                return FormatGuid((Guid)value);
            case ColumnTypeCode.Inet:
                return FormatAddress((IPAddress)value);
            case ColumnTypeCode.List:
                // The info is cast with as, so a mismatched info arrives as null and is only
                // dereferenced once the collection has an element.
                return FormatList((IEnumerable)value, info as ListColumnInfo);
            case ColumnTypeCode.Map:
                return FormatMap((IDictionary)value, info as MapColumnInfo);
            case ColumnTypeCode.Set:
                return FormatSet((IEnumerable)value, info as SetColumnInfo);
            case ColumnTypeCode.Varint:
                return FormatBigInteger((BigInteger)value);
            case ColumnTypeCode.Udt:
                // Nested UDTs and tuples are always formatted compactly.
                return FormatUdt((UdtData)value, false);
            case ColumnTypeCode.Tuple:
                return FormatTuple((TupleData)value, false);
            case ColumnTypeCode.Duration:
                return ((Duration)value).ToString();
            // Geometry values and Duration use their own ToString. Otherwise a custom type whose
            // name starts with the table prefix yields a fixed table string in place of the value,
            // and any other value throws a plain Exception.
            case ColumnTypeCode.Custom:
                if (value is Point point)
                {
                    return point.ToString();
                }
                if (value is LineString lineString)
                {
                    return lineString.ToString();
                }
                if (value is Polygon polygon)
                {
                    return polygon.ToString();
                }
                if (value is Duration duration)
                {
                    return duration.ToString();
                }
                CustomColumnInfo customInfo = info as CustomColumnInfo;
                if (customInfo != null && customInfo.CustomTypeName.StartsWith(EmbeddedStringTable.GetString(1324675887)))
                {
                    return EmbeddedStringTable.GetString(1324666576);
                }
                throw new Exception(EmbeddedStringTable.GetString(1324666561));
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324666534));
        }
    }

    /// <summary>
    /// Second stage. DBNull gives the null text; text, temporal, inet and geometry types expect a
    /// string and single-quote it; uuid, varint, collection, UDT, tuple, duration, vector and
    /// custom types expect preformatted text and return it as is; numeric, boolean and blob types
    /// unbox to their exact CLR type. Trace for a map entry with int key 1 and text value "a": 1
    /// passes through ConvertForColumn and becomes "1" here, while "a" passes through and is quoted
    /// here.
    /// </summary>
    public static string FormatForType(object value, CqlType type)
    {
        if (value is DBNull)
        {
            return EmbeddedStringTable.GetString(1324666260);
        }

        switch (type)
        {
            case CqlType.Ascii:
            case CqlType.Text:
            case CqlType.Timestamp:
            case CqlType.Varchar:
            case CqlType.Inet:
            case CqlType.Date:
            case CqlType.Time:
            case CqlType.Point:
            case CqlType.LineString:
            case CqlType.Polygon:
                return CqlText.QuoteSingle((string)value);
            case CqlType.Uuid:
            case CqlType.Timeuuid:
            case CqlType.Varint:
            case CqlType.List:
            case CqlType.Map:
            case CqlType.Set:
            case CqlType.Duration:
            case CqlType.Vector:
            case CqlType.UserType:
            case CqlType.Tuple:
            case CqlType.Custom:
                return (string)value;
            case CqlType.Blob:
                return FormatBlob((byte[])value);
            case CqlType.Bigint:
            case CqlType.Counter:
                return FormatLong((long)value);
            case CqlType.Boolean:
                return FormatBoolean((bool)value);
            case CqlType.Decimal:
                return FormatDecimal((decimal)value);
            case CqlType.Float:
                return FormatFloat((float)value);
            case CqlType.Double:
                return FormatDouble((double)value);
            case CqlType.Int:
                return FormatInt((int)value);
            // Smallint and Tinyint must arrive as a boxed short or sbyte, since unboxing straight
            // to int would throw; each is unboxed to its own type and widened.
            case CqlType.Smallint:
                return FormatInt((short)value);
            case CqlType.Tinyint:
                return FormatInt((sbyte)value);
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324666515));
        }
    }

    /// <summary>
    /// Runs both stages: ConvertForColumn by type code, then FormatForType with the CQL type mapped
    /// from that same code.
    /// </summary>
    private static string FormatColumnValue(object value, ColumnTypeCode typeCode, IColumnInfo info)
    {
        return FormatForType(ConvertForColumn(value, typeCode, info), CqlTypeMapper.ToDataType(typeCode));
    }

    /// <summary>
    /// MinValue and MaxValue are relabelled Local without conversion, so the extremes keep their
    /// value instead of being shifted by the local offset. Local and Unspecified values pass
    /// through unchanged; only UTC values are converted.
    /// </summary>
    public static DateTime ToLocalKind(DateTime value)
    {
        if (value == DateTime.MinValue)
        {
            return DateTime.SpecifyKind(DateTime.MinValue, DateTimeKind.Local);
        }
        if (value == DateTime.MaxValue)
        {
            return DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Local);
        }
        if (value.Kind != DateTimeKind.Utc)
        {
            return value;
        }
        return value.ToLocalTime();
    }

    /// <summary>
    /// Milliseconds are scaled by 1,000,000 into the nanosecond argument, so ticks below a
    /// millisecond are lost.
    /// </summary>
    public static LocalTime ToLocalTime(DateTime value)
    {
        value = ToLocalKind(value);
        return new LocalTime(value.Hour, value.Minute, value.Second, value.Millisecond * 1000000);
    }

    public static LocalDate ToLocalDate(DateTime value)
    {
        value = ToLocalKind(value);
        return new LocalDate(value.Year, value.Month, value.Day);
    }

    /// <summary>
    /// Reads the value's local-time view, so the result follows the machine's time zone, not the
    /// stored offset.
    /// </summary>
    public static LocalTime OffsetToLocalTime(DateTimeOffset value)
    {
        DateTime local = value.LocalDateTime;
        return new LocalTime(local.Hour, local.Minute, local.Second, local.Millisecond * 1000000);
    }

    public static LocalDate OffsetToLocalDate(DateTimeOffset value)
    {
        DateTime local = value.LocalDateTime;
        return new LocalDate(local.Year, local.Month, local.Day);
    }

    /// <summary>
    /// Produces local midnight, which FormatValue would classify back as a bare date, unless the
    /// date is year 1, month 1, day 1.
    /// </summary>
    public static DateTime LocalDateToDateTime(LocalDate value)
    {
        return new DateTime(value.Year, value.Month, value.Day, 0, 0, 0, 0, DateTimeKind.Local);
    }

    /// <summary>
    /// Reverses the time mapping in FormatValue: the date part is year 1, month 1, day 1, and
    /// nanoseconds are divided by 1,000,000, so 250999999 ns becomes 250 ms.
    /// </summary>
    public static DateTime LocalTimeToDateTime(LocalTime value)
    {
        return new DateTime(1, 1, 1, value.Hour, value.Minute, value.Second, value.Nanoseconds / 1000000, DateTimeKind.Local);
    }
}
