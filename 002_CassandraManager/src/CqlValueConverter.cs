/*
 * Converts a .NET value for a CQL column type in two forms. ToCqlLiteral renders the value as text
 * to place in a statement, and ToCqlValue returns a typed object for the column. Both deal with
 * null and DBNull first, then switch on the column type and test the value's runtime type in a
 * fixed order. In most cases a runtime type that the column type does not accept raises
 * InvalidValueException, and a column type outside the listed cases raises
 * ArgumentOutOfRangeException.
 */
using System;
using System.Net;
using System.Numerics;

internal static class CqlValueConverter
{
    public static string ToCqlLiteral(object value, CqlType type)
    {
        // Null and DBNull become a fixed literal from the table before the type is examined, so
        // every column type accepts them.
        if (value is DBNull || value == null)
        {
            return EmbeddedStringTable.GetString(1324663758);
        }
        switch (type)
        {
            // Text and geometry types accept any value; it is formatted as text and then passed to
            // QuoteSingle.
            case CqlType.Ascii:
            case CqlType.Text:
            case CqlType.Varchar:
            case CqlType.Point:
            case CqlType.LineString:
            case CqlType.Polygon:
                return CqlText.QuoteSingle(CqlLiteralFormatter.FormatValue(value));
            case CqlType.Timestamp:
                // Only a DateTimeOffset is accepted here; a DateTime breaks out and ends in
                // InvalidValueException.
                if (value is DateTimeOffset timestamp)
                {
                    return CqlText.QuoteSingle(CqlLiteralFormatter.FormatOffsetTimestamp(timestamp));
                }
                break;
            case CqlType.Inet:
                IPAddress address = value as IPAddress;
                if (address != null)
                {
                    return CqlText.QuoteSingle(CqlLiteralFormatter.FormatAddress(address));
                }
                break;
            case CqlType.Date:
                // Date and Time each accept a DateTime or a DateTimeOffset, and each pairing has
                // its own formatter; the result is then quoted.
                if (value is DateTime date)
                {
                    return CqlText.QuoteSingle(CqlLiteralFormatter.FormatDateTimeAsDate(date));
                }
                if (value is DateTimeOffset dateOffset)
                {
                    return CqlText.QuoteSingle(CqlLiteralFormatter.FormatOffsetTime(dateOffset));
                }
                break;
            case CqlType.Time:
                if (value is DateTime time)
                {
                    return CqlText.QuoteSingle(CqlLiteralFormatter.FormatDateTimeAsTime(time));
                }
                if (value is DateTimeOffset timeOffset)
                {
                    return CqlText.QuoteSingle(CqlLiteralFormatter.FormatOffsetDate(timeOffset));
                }
                break;
            case CqlType.Uuid:
            case CqlType.Timeuuid:
                // A Guid is returned without quotes, unlike the date and text forms.
                if (value is Guid guid)
                {
                    return CqlLiteralFormatter.FormatGuid(guid);
                }
                break;
            case CqlType.List:
            case CqlType.Map:
            case CqlType.Set:
            case CqlType.UserType:
            case CqlType.Tuple:
            case CqlType.Custom:
            case CqlType.Duration:
            case CqlType.Vector:
                // Collection, user, tuple, custom, duration and vector types accept only a string
                // and return it unchanged, so the caller must supply text that is already CQL.
                string text = value as string;
                if (text != null)
                {
                    return text;
                }
                break;
            case CqlType.Blob:
                byte[] bytes = value as byte[];
                if (bytes != null)
                {
                    return CqlLiteralFormatter.FormatBlob(bytes);
                }
                break;
            case CqlType.Boolean:
                if (value is bool flag)
                {
                    return CqlLiteralFormatter.FormatBoolean(flag);
                }
                break;
            case CqlType.Bigint:
            case CqlType.Counter:
            case CqlType.Int:
            case CqlType.Varint:
            case CqlType.Smallint:
            case CqlType.Tinyint:
                // Runtime types are tried in the order long, int, short, sbyte, BigInteger,
                // double. Each one goes to the formatter for its own runtime type, and the value
                // is not checked against the column's range, so a long of 1000 for a Tinyint
                // column is still rendered.
                if (value is long longValue)
                {
                    return CqlLiteralFormatter.FormatLong(longValue);
                }
                if (value is int intValue)
                {
                    return CqlLiteralFormatter.FormatInt(intValue);
                }
                if (value is short shortValue)
                {
                    return CqlLiteralFormatter.FormatInt(shortValue);
                }
                if (value is sbyte sbyteValue)
                {
                    return CqlLiteralFormatter.FormatInt(sbyteValue);
                }
                if (value is BigInteger bigValue)
                {
                    return CqlLiteralFormatter.FormatBigInteger(bigValue);
                }
                if (value is double doubleValue)
                {
                    // The cast truncates toward zero, so 3.9 is written as 3.
                    return CqlLiteralFormatter.FormatLong((long)doubleValue);
                }
                break;
            case CqlType.Decimal:
            case CqlType.Double:
            case CqlType.Float:
                // As in the integer case, the runtime type picks the formatter and the column type
                // only decides which runtime types are allowed; an int for a Double column is
                // formatted by FormatInt.
                if (value is decimal decimalNumber)
                {
                    return CqlLiteralFormatter.FormatDecimal(decimalNumber);
                }
                if (value is double doubleNumber)
                {
                    return CqlLiteralFormatter.FormatDouble(doubleNumber);
                }
                if (value is float floatNumber)
                {
                    return CqlLiteralFormatter.FormatFloat(floatNumber);
                }
                if (value is long longNumber)
                {
                    return CqlLiteralFormatter.FormatLong(longNumber);
                }
                if (value is int intNumber)
                {
                    return CqlLiteralFormatter.FormatInt(intNumber);
                }
                if (value is short shortNumber)
                {
                    return CqlLiteralFormatter.FormatInt(shortNumber);
                }
                if (value is sbyte sbyteNumber)
                {
                    return CqlLiteralFormatter.FormatInt(sbyteNumber);
                }
                if (value is BigInteger bigNumber)
                {
                    return CqlLiteralFormatter.FormatBigInteger(bigNumber);
                }
                break;
            // An enum value not handled in any case throws; a handled type with a mismatched value
            // breaks out and throws InvalidValueException.
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324726965));
        }
        throw new InvalidValueException(value, type);
    }

    public static object ToCqlValue(object value, CqlType type)
    {
        // Null and DBNull return null for any column type.
        if (value is DBNull || value == null)
        {
            return null;
        }
        switch (type)
        {
            case CqlType.Ascii:
            case CqlType.Text:
            case CqlType.Varchar:
                // Text types accept any runtime type; the value comes back as formatted text.
                return CqlLiteralFormatter.FormatValue(value);
            case CqlType.Timestamp:
                // Timestamp, Inet, Uuid, Blob and Boolean return the same object only when it
                // already has the matching runtime type.
                if (value is DateTimeOffset)
                {
                    return value;
                }
                throw new InvalidValueException(value, type);
            case CqlType.Inet:
                if (value is IPAddress)
                {
                    return value;
                }
                throw new InvalidValueException(value, type);
            case CqlType.Date:
                // Date and Time values are converted by formatter helpers instead of being
                // returned as they came in.
                if (value is DateTime date)
                {
                    return CqlLiteralFormatter.ToLocalDate(date);
                }
                if (value is DateTimeOffset dateOffset)
                {
                    return CqlLiteralFormatter.OffsetToLocalDate(dateOffset);
                }
                throw new InvalidValueException(value, type);
            case CqlType.Time:
                if (value is DateTime time)
                {
                    return CqlLiteralFormatter.ToLocalTime(time);
                }
                if (value is DateTimeOffset timeOffset)
                {
                    return CqlLiteralFormatter.OffsetToLocalTime(timeOffset);
                }
                throw new InvalidValueException(value, type);
            case CqlType.Uuid:
            case CqlType.Timeuuid:
                if (value is Guid)
                {
                    return value;
                }
                throw new InvalidValueException(value, type);
            case CqlType.Blob:
                if (value is byte[])
                {
                    return value;
                }
                throw new InvalidValueException(value, type);
            case CqlType.Boolean:
                if (value is bool)
                {
                    return value;
                }
                throw new InvalidValueException(value, type);
            case CqlType.Bigint:
            case CqlType.Counter:
                // Each branch boxes a long, so the result is a long whatever the input was. A
                // double is cast unchecked and truncated, so 2.7 becomes 2.
                if (value is double bigintDouble)
                {
                    return (long)bigintDouble;
                }
                if (value is long)
                {
                    return value;
                }
                if (value is int bigintInt)
                {
                    return (long)bigintInt;
                }
                if (value is short bigintShort)
                {
                    return (long)bigintShort;
                }
                if (value is sbyte bigintSbyte)
                {
                    return (long)bigintSbyte;
                }
                throw new InvalidValueException(value, type);
            // The casts from double and long are checked, so an out-of-range value throws rather
            // than wrapping; for example a long of 4294967297 is refused.
            case CqlType.Int:
                if (value is double intDouble)
                {
                    return checked((int)intDouble);
                }
                if (value is long intLong)
                {
                    return checked((int)intLong);
                }
                if (value is int)
                {
                    return value;
                }
                if (value is short intShort)
                {
                    return (int)intShort;
                }
                if (value is sbyte intSbyte)
                {
                    return (int)intSbyte;
                }
                throw new InvalidValueException(value, type);
            // An int outside the short range throws under the checked cast; for example 40000.
            case CqlType.Smallint:
                // Smallint accepts only int, short and sbyte; a long goes to
                // InvalidValueException.
                if (value is int smallInt)
                {
                    return checked((short)smallInt);
                }
                if (value is short)
                {
                    return value;
                }
                if (value is sbyte smallSbyte)
                {
                    return (short)smallSbyte;
                }
                throw new InvalidValueException(value, type);
            // An int or short outside the sbyte range throws the same way; for example 200.
            case CqlType.Tinyint:
                if (value is int tinyInt)
                {
                    return checked((sbyte)tinyInt);
                }
                if (value is short tinyShort)
                {
                    return checked((sbyte)tinyShort);
                }
                if (value is sbyte)
                {
                    return value;
                }
                throw new InvalidValueException(value, type);
            case CqlType.Varint:
                // Varint accepts BigInteger and widens the four integer types; a double or decimal
                // is refused.
                if (value is BigInteger)
                {
                    return value;
                }
                if (value is long varLong)
                {
                    return new BigInteger(varLong);
                }
                if (value is int varInt)
                {
                    return new BigInteger(varInt);
                }
                if (value is short varShort)
                {
                    return new BigInteger((int)varShort);
                }
                if (value is sbyte varSbyte)
                {
                    return new BigInteger((int)varSbyte);
                }
                throw new InvalidValueException(value, type);
            case CqlType.Decimal:
                if (value is decimal)
                {
                    return value;
                }
                if (value is double decimalDouble)
                {
                    // The decimal constructor throws OverflowException for NaN, for infinity and
                    // for values beyond the decimal range, such as 1e30.
                    return new decimal(decimalDouble);
                }
                if (value is float decimalFloat)
                {
                    return new decimal(decimalFloat);
                }
                if (value is long || value is int || value is short || value is sbyte)
                {
                    return Convert.ToDecimal(value);
                }
                throw new InvalidValueException(value, type);
            case CqlType.Double:
                if (value is double)
                {
                    return value;
                }
                if (value is float doubleFloat)
                {
                    return (double)doubleFloat;
                }
                if (value is long || value is int || value is short || value is sbyte)
                {
                    return Convert.ToDouble(value);
                }
                throw new InvalidValueException(value, type);
            case CqlType.Float:
                if (value is float)
                {
                    return value;
                }
                if (value is double floatDouble)
                {
                    // Narrowing from double is unchecked, so a value beyond the float range, such
                    // as 1e40, becomes infinity instead of throwing.
                    return (float)floatDouble;
                }
                if (value is long || value is int || value is short || value is sbyte)
                {
                    return Convert.ToSingle(value);
                }
                throw new InvalidValueException(value, type);
            case CqlType.Point:
                // The value is cast to string before parsing, so a non-string raises
                // InvalidCastException rather than InvalidValueException.
                return Cassandra.Geometry.Point.Parse((string)value);
            case CqlType.LineString:
                return Cassandra.Geometry.LineString.Parse((string)value);
            case CqlType.Polygon:
                return Cassandra.Geometry.Polygon.Parse((string)value);
            case CqlType.List:
            case CqlType.Map:
            case CqlType.Set:
            case CqlType.UserType:
            case CqlType.Tuple:
            case CqlType.Custom:
            case CqlType.Duration:
            case CqlType.Vector:
                // These types are always refused here, although ToCqlLiteral accepts a string for
                // them.
                throw new InvalidValueException(value, type);
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324726974));
        }
    }
}
