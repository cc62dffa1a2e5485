/*
 * Reads a delimited text file record by record and turns its fields into either typed values for
 * binding or raw strings. The constructor sets default settings and Open reads them: it opens the
 * file, configures the CSV reader and skips leading records. GetArguments checks each record
 * against the column list and converts flagged fields by their CQL type, while GetResults returns
 * the fields as strings. lineIndex counts consumed records from zero and supplies the one-based
 * record numbers in error messages.
 */
using System;
using System.Collections.Generic;

internal sealed class CsvDataReader : CommandBase
{
    private System.Text.Encoding encoding;
    private char delimiter;
    private char quoteChar;
    private int skipLines;
    private string nullToken;
    private NodeContext[] columns;
    private readonly string path;
    private System.IO.FileStream stream;
    private CsvReader reader;
    private int lineIndex;

    /// <summary>
    /// The defaults are a comma delimiter, double-quote quoting, ASCII encoding, no skipped
    /// records, an embedded null token and no columns. The setters can change them before Open.
    /// </summary>
    internal CsvDataReader(string filePath)
    {
        if (filePath == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324720852));
        path = filePath;

        SetDelimiter(',');
        SetQuoteChar('"');
        SetEncoding(System.Text.Encoding.ASCII);
        SetSkipLines(0);
        SetNullToken(EmbeddedStringTable.GetString(1324663758));
        SetColumns(new NodeContext[0]);
    }

    internal override void Open()
    {
        // A negative count is rejected because the skip loop counts down until it reaches exactly
        // zero.
        if (GetSkipLines() < 0)
        {
            throw new QueryBuildException(EmbeddedStringTable.GetString(1324720833));
        }

        // The file is opened read-only and must already exist, because of FileMode.Open.
        stream = new System.IO.FileStream(path, System.IO.FileMode.Open, System.IO.FileAccess.Read);

        CsvReader csv;
        csv = new CsvReader(stream, GetEncoding());
        csv.SetQuoteChar(GetQuoteChar());
        csv.SetDelimiter(GetDelimiter());
        reader = csv;

        // A value of -1 means no record has been consumed yet.
        lineIndex = -1;

        for (int remaining = GetSkipLines(); remaining != 0; remaining--)
        {
            if (reader.ReadRecord() == null)
            {
                break;
            }
            lineIndex++;
        }
    }

    /// <summary>
    /// Returns null at end of file. Each record must have exactly one field per configured column.
    /// </summary>
    internal override object[] GetArguments()
    {
        int i;
        var fields = reader.ReadRecord();
        if (fields == null)
        {
            return null;
        }
        lineIndex++;
        // A mismatch throws QueryBuildException with the one-based record number, the field count
        // found and the expected column count.
        if (fields.Count != GetColumns().Length)
        {
            throw new QueryBuildException($"{EmbeddedStringTable.GetString(1324720788)}{lineIndex + 1}{EmbeddedStringTable.GetString(1324720771)}{fields.Count}{EmbeddedStringTable.GetString(1324720754)}{GetColumns().Length}{EmbeddedStringTable.GetString(1324720726)}");
        }

        var values = new object[fields.Count];

        for (i = 0; i < fields.Count; i++)
        {
            // An unflagged column yields null, while a field equal to the null token yields
            // DBNull.Value, so the two cases can be told apart.
            if (GetColumns()[i].HasFlag())
            {
                var text = TextUtil.Unquote(fields[i], GetQuoteChar());
                values[i] = IsNullToken(text) ? System.DBNull.Value : ConvertValue(text, GetColumns()[i].GetSource());
            }
            else
            {
                values[i] = null;
            }
        }

        return values;
    }

    /// <summary>
    /// Unlike GetArguments, this accepts any field count and does no type conversion; fields equal
    /// to the null token become null.
    /// </summary>
    internal override object[] GetResults()
    {
        var fields = reader.ReadRecord();
        if (fields == null)
        {
            return null;
        }
        lineIndex++;

        var values = new object[fields.Count];

        for (int i = 0; i < fields.Count; i++)
        {
            var text = TextUtil.Unquote(fields[i], GetQuoteChar());
            values[i] = IsNullToken(text) ? null : text;
        }

        return values;
    }

    /// <summary>
    /// The reader field is cleared, so a second call does nothing.
    /// </summary>
    internal override void Close()
    {
        reader?.Close();
        reader = null;
    }

    /// <summary>
    /// Text, collection, user-defined, geometric and a few other types pass through as the unquoted
    /// string, and ValueParser parses the rest. Any failure, including an unlisted type, is
    /// rethrown as SessionException with the text, the type name and the one-based record number,
    /// plus the inner message when that message is not empty.
    /// </summary>
    private object ConvertValue(string text, CqlType type)
    {
        object result;
        string message;
        try
        {
            switch (type)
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
                    {
                        result = text;
                        break;
                    }
                case CqlType.Timestamp:
                    {
                        result = ValueParser.ParseTimestamp(text);
                        break;
                    }
                case CqlType.Inet:
                    {
                        result = ValueParser.ParseInet(text);
                        break;
                    }
                case CqlType.Date:
                    {
                        result = ValueParser.ParseDate(text);
                        break;
                    }
                case CqlType.Time:
                    {
                        result = ValueParser.ParseTime(text);
                        break;
                    }
                case CqlType.Uuid:
                case CqlType.Timeuuid:
                    {
                        result = ValueParser.ParseUuid(text);
                        break;
                    }
                case CqlType.Blob:
                    {
                        result = ValueParser.ParseBlob(text);
                        break;
                    }
                case CqlType.Bigint:
                case CqlType.Counter:
                    {
                        result = ValueParser.ParseLong(text);
                        break;
                    }
                case CqlType.Boolean:
                    {
                        result = ValueParser.ParseBoolean(text);
                        break;
                    }
                case CqlType.Decimal:
                    {
                        result = ValueParser.ParseDecimal(text);
                        break;
                    }
                case CqlType.Float:
                    {
                        result = ValueParser.ParseFloat(text);
                        break;
                    }
                case CqlType.Double:
                    {
                        result = ValueParser.ParseDouble(text);
                        break;
                    }
                case CqlType.Int:
                    {
                        result = ValueParser.ParseInt(text);
                        break;
                    }
                case CqlType.Smallint:
                    {
                        result = ValueParser.ParseShort(text);
                        break;
                    }
                case CqlType.Tinyint:
                    {
                        result = ValueParser.ParseSByte(text);
                        break;
                    }
                case CqlType.Varint:
                    {
                        result = ValueParser.ParseVarint(text);
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324720718));
                    }
            }

            return result;
        }
        catch (Exception exc)
        {
            string typeName = CqlTypeMapper.ToTypeName(type);
            message = $"{EmbeddedStringTable.GetString(1324731332)}{text}{EmbeddedStringTable.GetString(1324720699)}{typeName}{EmbeddedStringTable.GetString(1324720678)}{lineIndex + 1}{EmbeddedStringTable.GetString(1324720643)}";
            if (exc.Message != string.Empty)
            {
                message = message + EmbeddedStringTable.GetString(1324720650) + exc.Message;
            }
            throw new SessionException(message);
        }
    }

    /// <summary>
    /// Matching ignores case under the current culture, so with a token NA the text na also counts
    /// as null.
    /// </summary>
    private bool IsNullToken(string text)
    {
        return string.Equals(text, GetNullToken(), StringComparison.CurrentCultureIgnoreCase);
    }

    internal System.Text.Encoding GetEncoding() => encoding;
    internal void SetEncoding(System.Text.Encoding value) => encoding = value;
    internal char GetDelimiter() => delimiter;
    internal void SetDelimiter(char value) => delimiter = value;
    internal char GetQuoteChar() => quoteChar;
    internal void SetQuoteChar(char value) => quoteChar = value;
    internal int GetSkipLines() => skipLines;
    internal void SetSkipLines(int value) => skipLines = value;
    internal string GetNullToken() => nullToken;
    internal void SetNullToken(string value) => nullToken = value;
    internal NodeContext[] GetColumns() => columns;
    internal void SetColumns(NodeContext[] value) => columns = value;

    [System.Runtime.CompilerServices.SpecialName]
    internal override int GetCurrentLine() => lineIndex;
}
