/*
 * Writes rows to a file as JSON documents built with the MongoDB BSON library. WriteHeader runs
 * first on the opened stream, creating the text writer and a strict formatter and choosing the
 * record separator; when GetIsFirstRow is set it also writes an opening text that Close matches
 * with a closing text. LoadItems then appends each row as a formatted BsonDocument keyed by the
 * GetItems() names.
 */
using MongoDB.Bson;
using System;
using System.IO;
using System.Text;

internal sealed class JsonRowWriter : FileWriterBase
{
    /// <summary>
    /// Backs GetIsFirstRow; it picks the opening and closing texts and which separator is used.
    /// </summary>
    private bool asArray;

    /// <summary>
    /// Set by WriteHeader so that no separator is written before the first record.
    /// </summary>
    private bool isStart;

    private System.IO.StreamWriter writer;

    private System.Text.Encoding encoding = System.Text.Encoding.UTF8;

    private bool useIndentation = true;

    private BsonValueFormatter formatter;

    private string separator;

    internal JsonRowWriter(string path) : base(path)
    {
    }

    /// <summary>
    /// values[i] is keyed by GetItems()[i], so GetItems() needs at least values.Count entries; the
    /// writer must already exist from WriteHeader.
    /// </summary>
    public override void LoadItems(System.Collections.Generic.List<object> values)
    {
        if (isStart)
        {
            isStart = false;
        }
        else
        {
            writer.Write(separator);
        }

        BsonDocument document = new BsonDocument();
        int i;
        for (i = 0; i < values.Count; i++)
        {
            document.Add(GetItems()[i], ToBsonValue(values[i]));
        }

        string json = formatter.FormatDocument(document);
        writer.Write(json);
    }

    /// <summary>
    /// The first matching check wins: float becomes BsonDouble (3.5f gives 3.5), short and sbyte
    /// widen to BsonInt32 ((short)7 gives 7), and any other type is stored as its CQL literal text.
    /// </summary>
    private MongoDB.Bson.BsonValue ToBsonValue(object value)
    {
        // DBNull and null both become BSON null.
        if (value is DBNull || value == null)
        {
            return BsonNull.Value;
        }

        string text = value as string;
        if (text != null)
        {
            return new BsonString(text);
        }

        if (value is int)
        {
            int intValue = (int) value;
            return new BsonInt32(intValue);
        }

        if (value is float)
        {
            float floatValue = (float) value;
            return new BsonDouble(floatValue);
        }

        if (value is double)
        {
            double doubleValue = (double) value;
            return new BsonDouble(doubleValue);
        }

        byte[] bytes = value as byte[];
        if (bytes != null)
        {
            return new BsonBinaryData(bytes);
        }

        if (value is long)
        {
            long longValue = (long) value;
            return new BsonInt64(longValue);
        }

        if (value is bool)
        {
            bool boolValue = (bool) value;
            return new BsonBoolean(boolValue);
        }

        if (value is decimal)
        {
            decimal decimalValue = (decimal) value;
            return new BsonDecimal128((MongoDB.Bson.Decimal128) decimalValue);
        }

        if (value is short)
        {
            short shortValue = (short) value;
            return new BsonInt32(shortValue);
        }

        if (value is sbyte)
        {
            sbyte sbyteValue = (sbyte) value;
            return new BsonInt32(sbyteValue);
        }

        return new BsonString(CqlLiteralFormatter.FormatValue(value));
    }

    public override void Close()
    {
        // Nulling writer afterwards makes a repeated Close skip this block.
        if (writer != null)
        {
            if (GetIsFirstRow())
            {
                writer.Write(EmbeddedStringTable.GetString(1324675604));
            }

            writer.Close();
            writer = null;
        }

        base.Close();
    }

    protected override void WriteHeader(System.IO.FileStream stream)
    {
        isStart = true;
        // Encoding and indentation are read only here, so they must be set before this runs.
        writer = new System.IO.StreamWriter(stream, GetEncoding());
        BsonValueFormatter newFormatter = new BsonValueFormatter();
        newFormatter.SetUseIndentation(GetUseIndentation());
        // Strict mode is always on; only indentation follows the setting.
        newFormatter.SetIsStrict(true);
        formatter = newFormatter;
        if (GetIsFirstRow())
        {
            writer.Write(EmbeddedStringTable.GetString(1324675628));
            separator = EmbeddedStringTable.GetString(1324675612);
        }
        else
        {
            separator = EmbeddedStringTable.GetString(1324675686);
        }
    }

    internal Encoding GetEncoding()
    {
        return encoding;
    }

    internal void SetEncoding(Encoding value)
    {
        encoding = value;
    }

    internal bool GetUseIndentation()
    {
        return useIndentation;
    }

    internal void SetUseIndentation(bool value)
    {
        useIndentation = value;
    }

    public bool GetIsFirstRow()
    {
        return asArray;
    }

    public void SetIsFirstRow(bool value)
    {
        asArray = value;
    }
}
