/// <summary>
/// Reads rows from an Excel workbook through ExcelDataReader, from the file named by GetIdentifier.
/// Open has to run first: it picks the sheet named by GetDescription and skips GetOrdinal leading
/// rows. After that, GetArguments or GetResults each read one row per call and return null once the
/// sheet is exhausted. GetArguments converts each flagged column to the CLR type for its CqlType,
/// while GetResults returns the raw cell values. rowIndex tracks the zero-based sheet row last
/// read, for error messages and GetCurrentLine. Close releases the reader and the stream.
/// </summary>
internal sealed class ExcelSource : ParameterDescriptor
{
    private System.IO.FileStream stream;

    private ExcelDataReader.IExcelDataReader reader;

    /// <summary>
    /// Zero-based index of the sheet row last read, counting skipped rows; it is -1 before any row
    /// is read.
    /// </summary>
    private int rowIndex;

    internal ExcelSource(string path)
        : base(path)
    {
    }

    internal override void Open()
    {
        base.Open();
        stream = new System.IO.FileStream(GetIdentifier(), System.IO.FileMode.Open, System.IO.FileAccess.Read);
        reader = ExcelDataReader.ExcelReaderFactory.CreateReader(stream);
        // An empty description keeps the first sheet, where the reader starts.
        if (GetDescription() != string.Empty)
        {
            // The reader starts on the first sheet, so that sheet's name is checked before
            // NextResult moves on. The loop stops at the first matching name or when NextResult
            // returns false after the last sheet.
            do
            {
            }
            while (reader.Name != GetDescription() && reader.NextResult());
            // Reaching the last sheet without a match leaves a non-matching name, so this check
            // tells a found sheet from an exhausted search.
            if (reader.Name != GetDescription())
            {
                throw new SessionException(EmbeddedStringTable.GetString(1324721969) + GetDescription() + EmbeddedStringTable.GetString(1324659728));
            }
        }
        // Skips GetOrdinal rows, or fewer if the sheet ends first. With an ordinal of 2, rows 0
        // and 1 are read and rowIndex ends at 1, so the next read returns row 2. An ordinal of
        // zero or less skips nothing.
        rowIndex = -1;
        var i = GetOrdinal();
        while (i > 0 && reader.Read())
        {
            i--;
            rowIndex++;
        }
    }

    internal override object[] GetArguments()
    {
        if (!reader.Read())
        {
            return null;
        }
        rowIndex++;
        // Every row must have exactly one cell per allowed-value descriptor; a mismatch throws
        // with both counts in the message.
        if (GetAllowedValues().Length != reader.FieldCount)
        {
            throw new SessionException(
                    $"{EmbeddedStringTable.GetString(1324721983)}{reader.FieldCount}{EmbeddedStringTable.GetString(1324721940)}{GetAllowedValues().Length}{EmbeddedStringTable.GetString(1324721928)}");
        }
        var array = new object[GetAllowedValues().Length];
        for (var i = 0; i < GetAllowedValues().Length; i++)
        {
            // Columns whose descriptor's HasFlag is false become plain null. Flagged columns that
            // hold a null-like cell become DBNull.Value through ConvertValue, so callers can tell
            // the two cases apart.
            array[i] = GetAllowedValues()[i].HasFlag() ? ConvertValue(i) : null;
        }
        return array;
    }

    internal override object[] GetResults()
    {
        if (!reader.Read())
        {
            return null;
        }
        rowIndex++;
        // Unlike GetArguments, the row width is taken as the sheet gives it, with no check against
        // the descriptors and no type conversion.
        var array = new object[reader.FieldCount];
        for (var i = 0; i < array.Length; i++)
        {
            var value = reader.GetValue(i);
            array[i] = IsNull(value) ? null : value;
        }
        return array;
    }

    internal override void Close()
    {
        // The null-conditional calls and the resets let Close run before Open or more than once
        // without throwing. The reader is closed before the stream it reads from.
        reader?.Close();
        reader = null;
        stream?.Close();
        stream = null;
    }

    internal static System.Collections.Generic.IList<string> GetSheetNames(string a)
    {
        var list = new System.Collections.Generic.List<string>();
        using (var fileStream = new System.IO.FileStream(a, System.IO.FileMode.Open,
                   System.IO.FileAccess.Read))
        {
            // The reader is already on the first sheet, so its name is added before NextResult
            // advances, and the names come back in workbook order.
            var excelDataReader = ExcelDataReader.ExcelReaderFactory.CreateReader(fileStream);
            list.Add(excelDataReader.Name);
            while (excelDataReader.NextResult())
            {
                list.Add(excelDataReader.Name);
            }
        }
        return list;
    }

    private object ConvertValue(int a)
    {
        var value = reader.GetValue(a);
        // Null-like cells, as IsNull decides, skip type conversion and become DBNull.Value.
        if (IsNull(value))
        {
            return System.DBNull.Value;
        }
        try
        {
            switch (GetAllowedValues()[a].GetSource())
            {
                case CqlType.Ascii:
                case CqlType.Text:
                case CqlType.Varchar:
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
                    // These types are passed on as their literal text from
                    // SqlValueConverter.ToSqlLiteral, with no parsing here.
                    return SqlValueConverter.ToSqlLiteral(value);
                case CqlType.Timestamp:
                    {
                        if (value is System.DateTime)
                        {
                            // The DateTimeOffset constructor takes its offset from the DateTime's
                            // Kind: zero for Utc and the local offset otherwise.
                            return new System.DateTimeOffset((System.DateTime)value);
                        }
                        var text3 = value as string;
                        if (text3 != null)
                        {
                            return ValueParser.ParseTimestamp(text3);
                        }
                        // The empty message here, and in the other branches, leaves the catch
                        // block to build the whole message, because it appends an inner message
                        // only when it is non-empty.
                        throw new SessionException(string.Empty);
                    }
                case CqlType.Inet:
                    return ValueParser.ParseInet(SqlValueConverter.ToSqlLiteral(value));
                case CqlType.Date:
                    {
                        if (value is System.DateTime)
                        {
                            // Date drops the time of day, so a cell holding 10:30 on some day
                            // yields midnight of that day.
                            return ((System.DateTime)value).Date;
                        }
                        var text4 = value as string;
                        if (text4 != null)
                        {
                            return ValueParser.ParseDate(text4);
                        }
                        throw new SessionException(string.Empty);
                    }
                case CqlType.Time:
                    {
                        if (value is System.DateTime)
                        {
                            return (System.DateTime)value;
                        }
                        if (value is System.TimeSpan)
                        {
                            return DateTimeHelpers.FromTimeSpan((System.TimeSpan)value);
                        }
                        var text5 = value as string;
                        if (text5 != null)
                        {
                            return ValueParser.ParseTime(text5);
                        }
                        throw new SessionException(string.Empty);
                    }
                case CqlType.Uuid:
                case CqlType.Timeuuid:
                    return ValueParser.ParseUuid(SqlValueConverter.ToSqlLiteral(value));
                case CqlType.Blob:
                    return ValueParser.ParseBlob(SqlValueConverter.ToSqlLiteral(value));
                // Numeric cells arrive as double or int and are cast directly; anything else goes
                // through its literal text and the matching ValueParser method. A cast from double
                // truncates toward zero, so 3.7 becomes 3.
                case CqlType.Bigint:
                case CqlType.Counter:
                    if (!(value is double))
                    {
                        if (value is int)
                        {
                            return (long)(int)value;
                        }
                        return ValueParser.ParseLong(SqlValueConverter.ToSqlLiteral(value));
                    }
                    return (long)(double)value;
                case CqlType.Boolean:
                    if (value is bool)
                    {
                        return (bool)value;
                    }
                    return ValueParser.ParseBoolean(SqlValueConverter.ToSqlLiteral(value));
                case CqlType.Decimal:
                    if (!(value is double))
                    {
                        if (value is int)
                        {
                            return new decimal((int)value);
                        }
                        return ValueParser.ParseDecimal(SqlValueConverter.ToSqlLiteral(value));
                    }
                    return new decimal((double)value);
                case CqlType.Float:
                    if (!(value is double))
                    {
                        if (value is int)
                        {
                            return (float)(int)value;
                        }
                        return ValueParser.ParseFloat(SqlValueConverter.ToSqlLiteral(value));
                    }
                    return (float)(double)value;
                case CqlType.Double:
                    if (!(value is double))
                    {
                        if (value is int)
                        {
                            return (double)(int)value;
                        }
                        return ValueParser.ParseDouble(SqlValueConverter.ToSqlLiteral(value));
                    }
                    return (double)value;
                case CqlType.Int:
                    // The check order is reversed from the other numeric cases, so an int cell is
                    // returned as it is and a double cell is truncated.
                    if (!(value is int))
                    {
                        if (value is double)
                        {
                            return (int)(double)value;
                        }
                        return ValueParser.ParseInt(SqlValueConverter.ToSqlLiteral(value));
                    }
                    return (int)value;
                case CqlType.Smallint:
                    if (!(value is double))
                    {
                        if (value is int)
                        {
                            return (short)(int)value;
                        }
                        return ValueParser.ParseShort(SqlValueConverter.ToSqlLiteral(value));
                    }
                    return (short)(double)value;
                case CqlType.Tinyint:
                    if (!(value is double))
                    {
                        if (value is int)
                        {
                            return (sbyte)(int)value;
                        }
                        return ValueParser.ParseSByte(SqlValueConverter.ToSqlLiteral(value));
                    }
                    return (sbyte)(double)value;
                case CqlType.Varint:
                    if (!(value is double))
                    {
                        if (value is int)
                        {
                            return new System.Numerics.BigInteger((int)value);
                        }
                        return ValueParser.ParseVarint(SqlValueConverter.ToSqlLiteral(value));
                    }
                    return new System.Numerics.BigInteger((double)value);
                default:
                    throw new SessionException(string.Empty);
            }
        }
        catch (System.Exception ex)
        {
            var text =
                $"{EmbeddedStringTable.GetString(1324731332)}{value}{EmbeddedStringTable.GetString(1324720699)}{CqlTypeMapper.ToTypeName(GetAllowedValues()[a].GetSource())}{EmbeddedStringTable.GetString(1324726523)}{rowIndex + 1}{EmbeddedStringTable.GetString(1324726485)}{a + 1}{EmbeddedStringTable.GetString(1324720643)}";
            if (ex.Message != string.Empty)
            {
                text = text + EmbeddedStringTable.GetString(1324720650) + ex.Message;
            }
            throw new SessionException(text);
        }
    }

    /// <summary>
    /// A cell counts as null when it is null or is a string equal to GetLabel() ignoring case. For
    /// example, with a label of "NULL" the text "null" is treated as missing, while non-string
    /// cells never match.
    /// </summary>
    private bool IsNull(object a)
    {
        if (a != null)
        {
            var text = a as string;
            return text != null && string.Equals(text, GetLabel(), System.StringComparison.OrdinalIgnoreCase);
        }
        return true;
    }

    /// <summary>
    /// Returns -1 before any row is read, and otherwise the zero-based sheet row last read.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetCurrentLine()
    {
        return rowIndex;
    }
}
