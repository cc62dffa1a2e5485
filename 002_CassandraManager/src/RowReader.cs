/*
 * Reads BSON documents from a file through BsonFileReader and turns them into row arrays whose
 * slots follow the configured NodeContext columns. Open creates the reader with the chosen
 * encoding and Close releases it; between them, GetArguments returns values converted to each
 * column's CQL type by ConvertValue, while GetResults first returns a row of column names and then
 * raw BSON values. Both return null at end of input. Read and conversion errors are rethrown as
 * OperationException3 carrying the reader's marked line, shown one higher, when it is known.
 */
using MongoDB.Bson;
using System;
using System.Data;
using System.Text;

internal sealed class RowReader : CommandBase
{
    /// <summary>
    /// Applied to the file reader in Open; changing it after Open does not affect the reader
    /// already created.
    /// </summary>
    private Encoding textEncoding;

    /// <summary>
    /// Target columns; HasFlag, GetName and GetSource decide whether a field is read, under which
    /// key and into which CQL type.
    /// </summary>
    private NodeContext[] columns;

    /// <summary>
    /// Turns BSON values into text, both for ValueParser and for the CQL types that are returned as
    /// text.
    /// </summary>
    private readonly BsonValueFormatter formatter;

    private BsonFileReader reader;

    private readonly string path;

    /// <summary>
    /// Makes the first GetResults call return the column names instead of data.
    /// </summary>
    private bool isHeaderPending;

    /// <summary>
    /// A null path throws at once; columns start empty and the encoding starts as UTF-8.
    /// </summary>
    internal RowReader(string path)
    {
        this.path = path ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324727940));
        SetTextEncoding(Encoding.UTF8);
        SetColumns(new NodeContext[0]);
        formatter = new BsonValueFormatter();
        isHeaderPending = true;
    }

    /// <summary>
    /// Must run before GetArguments, GetResults or ReadDocument, which use the reader without a
    /// null check.
    /// </summary>
    internal override void Open()
    {
        reader = new BsonFileReader(path);
        reader.SetEncoding(GetTextEncoding());
    }

    /// <summary>
    /// Returns one converted value per column, or null at end of input.
    /// </summary>
    internal override object[] GetArguments()
    {
        // The same array is reused across skipped documents; every slot is rewritten on each pass,
        // so nothing from a skipped document remains.
        object[] values = new object[GetColumns().Length];
        bool found = false;
        // Documents holding none of the flagged columns are skipped: with column a flagged, column
        // b not flagged and document {c:1}, a gets DBNull, b gets null, found stays false and the
        // next document is read.
        while (!found)
        {
            BsonDocument document = ReadDocument();
            if (document == null)
            {
                // End of input returns null, even if some documents were skipped before it.
                return null;
            }

            for (int i = 0; i < GetColumns().Length; i++)
            {
                if (GetColumns()[i].HasFlag())
                {
                    int index = document.IndexOfName(GetColumns()[i].GetName());
                    if (index == -1)
                    {
                        values[i] = DBNull.Value;
                    }
                    else
                    {
                        found = true;
                        values[i] = ConvertValue(document.GetValue(index), GetColumns()[i].GetSource());
                    }
                }
                else
                {
                    // Unflagged columns are null, while missing flagged columns are DBNull.
                    values[i] = null;
                }
            }
        }

        return values;
    }

    /// <summary>
    /// Wraps read errors with the reader's marked line, shown one higher: a marked line of 4 reads
    /// as 5 in the message.
    /// </summary>
    internal BsonDocument ReadDocument()
    {
        try
        {
            return reader.ReadDocument();
        }
        catch (Exception exception)
        {
            // With no marked line there is no position to report, so the original exception is
            // rethrown with its stack trace.
            if (reader.GetMarkedLine() == -1)
            {
                throw;
            }

            string message = $"{EmbeddedStringTable.GetString(1324727921)}{reader.GetMarkedLine() + 1}{EmbeddedStringTable.GetString(1324673714)}";
            if (exception.Message != string.Empty)
            {
                // The inner message is appended only when it is non-empty.
                message = message + EmbeddedStringTable.GetString(1324720650) + exception.Message;
            }

            throw new OperationException3(message);
        }
    }

    /// <summary>
    /// Returns raw BsonValues in column order rather than converted values; fields with no matching
    /// column are ignored and columns with no field stay null.
    /// </summary>
    internal override object[] GetResults()
    {
        int i;
        object[] values = new object[GetColumns().Length];
        // Header row: the first call returns the column names and reads nothing from the file.
        if (isHeaderPending)
        {
            isHeaderPending = false;
            for (i = 0; i < GetColumns().Length; i++)
            {
                values[i] = GetColumns()[i].GetName();
            }

            return values;
        }

        BsonDocument document = ReadDocument();
        if (document == null)
        {
            return null;
        }

        using (System.Collections.Generic.IEnumerator<BsonElement> enumerator = document.Elements.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                BsonElement element = enumerator.Current;
                // Names match ignoring case with ordinal rules; the value goes to the first
                // matching column, and a later field with the same name overwrites an earlier one.
                int index = DevExpress.Utils.Extensions.ListExtensions.IndexOf<NodeContext>((System.Collections.Generic.IList<NodeContext>)GetColumns(),
                    (NodeContext column) => { return string.Equals(column.GetName(), element.Name, StringComparison.OrdinalIgnoreCase); });
                if (index != -1)
                {
                    // BSON null becomes null here, not DBNull as in ConvertValue.
                    values[index] = element.Value.IsBsonNull ? null : element.Value;
                }
            }
        }

        return values;
    }

    /// <summary>
    /// Calling this again, or before Open, does nothing harmful to the state, since reader is
    /// null-checked and then cleared.
    /// </summary>
    internal override void Close()
    {
        reader?.Close3();
        reader = null;
    }

    /// <summary>
    /// Native BSON types are taken directly where they fit the CQL type; any other value is
    /// formatted to text and parsed with ValueParser. Any exception, including a parse failure, is
    /// rethrown as OperationException3 naming the value, the CQL type name, the inner message and,
    /// when known, the line.
    /// </summary>
    protected object ConvertValue(BsonValue value, CqlType type)
    {
        // BSON null becomes DBNull for every CQL type, before the switch is reached.
        if (value.IsBsonNull)
        {
            return DBNull.Value;
        }

        object result;
        System.DateTime dateTime;
        decimal decimalValue;
        string message;
        try
        {
            BsonBinaryData binary;
            float floatValue;
            double doubleValue;
            long longValue;
            int intValue;
            switch (type)
            {
                case CqlType.Timestamp:
                    DateTimeOffset timestamp;
                    // A BSON DateTime is taken as UTC and wrapped as a DateTimeOffset; other BSON
                    // types are parsed from their text.
                    if (value.BsonType == BsonType.DateTime)
                    {
                        timestamp = new DateTimeOffset(value.ToUniversalTime());
                    }
                    else
                    {
                        timestamp = ValueParser.ParseTimestamp(formatter.Format(value));
                    }

                    result = timestamp;
                    break;
                case CqlType.Date:
                    if (value.BsonType == BsonType.DateTime)
                    {
                        dateTime = value.ToUniversalTime();
                    }
                    else
                    {
                        dateTime = ValueParser.ParseDate(formatter.Format(value));
                    }

                    result = dateTime;
                    break;
                case CqlType.Time:
                    if (value.BsonType == BsonType.DateTime)
                    {
                        dateTime = value.ToUniversalTime();
                    }
                    else
                    {
                        dateTime = ValueParser.ParseTime(formatter.Format(value));
                    }

                    result = dateTime;
                    break;
                case CqlType.Inet:
                    result = ValueParser.ParseInet(formatter.Format(value));
                    break;
                case CqlType.Uuid:
                case CqlType.Timeuuid:
                    // Binary values with a standard or legacy UUID subtype convert directly; any
                    // other subtype or BSON type goes through text parsing.
                    binary = value as BsonBinaryData;
                    if (binary != null)
                    {
                        if (binary.SubType == BsonBinarySubType.UuidStandard ||
                            binary.SubType == BsonBinarySubType.UuidLegacy)
                        {
                            result = binary.ToGuid();
                            break;
                        }
                    }

                    result = ValueParser.ParseUuid(formatter.Format(value));
                    break;
                case CqlType.Blob:
                    byte[] bytes;
                    if (value.BsonType == BsonType.Binary)
                    {
                        bytes = value.AsByteArray;
                    }
                    else
                    {
                        bytes = ValueParser.ParseBlob(formatter.Format(value));
                    }

                    result = bytes;
                    break;
                case CqlType.Bigint:
                case CqlType.Counter:
                    // Int32 widens to long, so Int32 5 gives 5L; a Double or string value is
                    // parsed from its text.
                    switch (value.BsonType)
                    {
                        case BsonType.Int32:
                            longValue = value.AsInt32;
                            break;
                        case BsonType.Int64:
                            longValue = value.AsInt64;
                            break;
                        default:
                            longValue = ValueParser.ParseLong(formatter.Format(value));
                            break;
                    }

                    result = longValue;
                    break;
                case CqlType.Boolean:
                    bool boolValue;
                    if (value.BsonType == BsonType.Boolean)
                    {
                        boolValue = value.AsBoolean;
                    }
                    else
                    {
                        boolValue = ValueParser.ParseBoolean(formatter.Format(value));
                    }

                    result = boolValue;
                    break;
                case CqlType.Decimal:
                    // Decimal128 is read as it is; Int32, Int64 and Double go through the decimal
                    // constructors, so Double 0.5 gives 0.5m.
                    switch (value.BsonType)
                    {
                        case BsonType.Int32:
                            decimalValue = new decimal(value.AsInt32);
                            break;
                        case BsonType.Int64:
                            decimalValue = new decimal(value.AsInt64);
                            break;
                        case BsonType.Double:
                            decimalValue = new decimal(value.AsDouble);
                            break;
                        case BsonType.Decimal128:
                            decimalValue = value.AsDecimal;
                            break;
                        default:
                            decimalValue = ValueParser.ParseDecimal(formatter.Format(value));
                            break;
                    }

                    result = decimalValue;
                    break;
                case CqlType.Float:
                    switch (value.BsonType)
                    {
                        case BsonType.Int32:
                            floatValue = value.AsInt32;
                            break;
                        case BsonType.Int64:
                            floatValue = value.AsInt64;
                            break;
                        case BsonType.Double:
                            // Double is narrowed to float by cast.
                            floatValue = (float)value.AsDouble;
                            break;
                        default:
                            floatValue = ValueParser.ParseFloat(formatter.Format(value));
                            break;
                    }

                    result = floatValue;
                    break;
                case CqlType.Double:
                    switch (value.BsonType)
                    {
                        case BsonType.Int32:
                            doubleValue = value.AsInt32;
                            break;
                        case BsonType.Int64:
                            doubleValue = value.AsInt64;
                            break;
                        case BsonType.Double:
                            doubleValue = value.AsDouble;
                            break;
                        default:
                            doubleValue = ValueParser.ParseDouble(formatter.Format(value));
                            break;
                    }

                    result = doubleValue;
                    break;
                case CqlType.Int:
                    switch (value.BsonType)
                    {
                        case BsonType.Int32:
                            intValue = value.AsInt32;
                            break;
                        case BsonType.Int64:
                            // Int64 is narrowed by cast; only other BSON types go through
                            // ParseInt.
                            intValue = (int)value.AsInt64;
                            break;
                        default:
                            intValue = ValueParser.ParseInt(formatter.Format(value));
                            break;
                    }

                    result = intValue;
                    break;
                case CqlType.Smallint:
                    short shortValue;
                    // Only Int32 is taken directly here; an Int64 or Double goes through text
                    // parsing, as for tinyint below.
                    if (value.BsonType == BsonType.Int32)
                    {
                        shortValue = (short)value.AsInt32;
                    }
                    else
                    {
                        shortValue = ValueParser.ParseShort(formatter.Format(value));
                    }

                    result = shortValue;
                    break;
                case CqlType.Tinyint:
                    sbyte sbyteValue;
                    if (value.BsonType == BsonType.Int32)
                    {
                        sbyteValue = (sbyte)value.AsInt32;
                    }
                    else
                    {
                        sbyteValue = ValueParser.ParseSByte(formatter.Format(value));
                    }

                    result = sbyteValue;
                    break;
                // These types are returned as the formatter's text of the value, with no parsing.
                case CqlType.Ascii:
                case CqlType.Text:
                case CqlType.Varchar:
                case CqlType.Varint:
                case CqlType.List:
                case CqlType.Map:
                case CqlType.Set:
                case CqlType.UserType:
                case CqlType.Tuple:
                case CqlType.Custom:
                case CqlType.Duration:
                case CqlType.Point:
                case CqlType.LineString:
                case CqlType.Polygon:
                case CqlType.Vector:
                    result = formatter.Format(value);
                    break;
                default:
                    // Any CqlType not listed lands here, and the catch below wraps it like any
                    // conversion failure.
                    throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324727894));
            }
        }
        catch (Exception exception)
        {
            string typeName = CqlTypeMapper.ToTypeName(type);
            message = $"{EmbeddedStringTable.GetString(1324731332)}{value}{EmbeddedStringTable.GetString(1324720699)}{typeName}{EmbeddedStringTable.GetString(1324727875)}";
            if (exception.Message != string.Empty)
            {
                message = message + EmbeddedStringTable.GetString(1324720650) + exception.Message;
            }

            // The line is added only when the reader has a marked line.
            if (reader.GetMarkedLine() != -1)
            {
                message = message + $"{EmbeddedStringTable.GetString(1324727862)}{reader.GetMarkedLine() + 1}{EmbeddedStringTable.GetString(1324673714)}";
            }

            throw new OperationException3(message);
        }

        return result;
    }

    internal Encoding GetTextEncoding()
    {
        return textEncoding;
    }

    internal void SetTextEncoding(Encoding encoding)
    {
        textEncoding = encoding;
    }

    internal NodeContext[] GetColumns()
    {
        return columns;
    }

    internal void SetColumns(NodeContext[] newColumns)
    {
        columns = newColumns;
    }

    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetCurrentLine()
    {
        if (reader == null)
        {
            return -1;
        }

        return reader.GetMarkedLine();
    }
}
