/*
 * Exports each BSON document as one delimited line holding the values at configured dot-separated
 * field paths, which may reach into nested documents. Opening checks that at least one path is
 * set, builds a BsonValueFormatter from the current options and, when IsRawOutput is set, writes a
 * header line of the raw paths. Each write then formats every value it finds, puts the separator
 * between columns and ends the line with the terminator.
 */
using System.Text;
using System.Collections.Generic;
using MongoDB.Bson;

internal sealed class BsonFieldExporter : ExporterBase
{
    private string separator;

    private string terminator;

    private bool rawOutput;

    private string[] fieldPaths;

    private bool trimValues;

    private bool allowNulls;

    private bool sortKeys;

    private System.Text.Encoding encoding;

    private BsonValueFormatter formatter;

    public BsonFieldExporter(string fileName) : base(fileName)
    {
        encoding = System.Text.Encoding.UTF8;
        SetSeparator(EmbeddedStringTable.GetString(1324675710));
        SetTerminator(EmbeddedStringTable.GetString(1324675686));
        // Starts with no paths, so OnOpen throws until SetFieldPaths supplies at least one.
        SetFieldPaths(new string[0]);
    }

    protected override void OnOpen()
    {
        base.OnOpen();
        if (GetFieldPaths().Length == 0)
        {
            throw new System.Exception(EmbeddedStringTable.GetString(1324675665));
        }

        // The formatter is built once per open, so changes to the format, time kind or the three
        // flags after opening don't reach it until the next open. trimValues, allowNulls and
        // sortKeys feed SetIsStrict, SetEmitHeader and SetEmitIndex respectively.
        formatter = new BsonValueFormatter(GetFormat(), GetTimeKind());
        formatter.SetUseIndentation(false);
        formatter.SetIsStrict(GetTrimValues());
        formatter.SetEmitHeader(GetAllowNulls());
        formatter.SetEmitIndex(GetSortKeys());
        if (IsRawOutput())
        {
            WriteHeader();
        }
    }

    protected override void OnWrite(MongoDB.Bson.BsonDocument document)
    {
        // Paths are split again for each document; for example, "a.b" becomes ["a", "b"].
        System.Collections.Generic.List<string[]> paths = System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(GetFieldPaths(), delegate (string path)
        {
            return path.Split('.');
        }));
        // Stays true only if neither a value nor a separator was written. With a single path that
        // is missing from the document, nothing is written for it, not even the terminator.
        bool isEmpty = true;
        for (int i = 0; i < paths.Count; i++)
        {
            MongoDB.Bson.BsonValue value;
            if (TryGetValueAtPath(document, paths[i], out value))
            {
                GetStreamWriter().Write(formatter.Format(value));
                isEmpty = false;
            }

            // The separator follows every column but the last, whether or not a value was found.
            // So with paths x,y and only y present, the line is the separator, y's value, then the
            // terminator.
            if (i != GetFieldPaths().Length - 1)
            {
                GetStreamWriter().Write(GetSeparator());
                isEmpty = false;
            }
        }

        if (!isEmpty)
        {
            GetStreamWriter().Write(GetTerminator());
        }
    }

    private static bool TryGetValueAtPath(MongoDB.Bson.BsonDocument document, string[] parts, out MongoDB.Bson.BsonValue value)
    {
        int count = parts.Length;
        switch (count)
        {
            case 0:
                throw new System.Exception(EmbeddedStringTable.GetString(1324675638));
            case 1:
                return document.TryGetValue(parts[0], out value);
            default:
                value = null;
                MongoDB.Bson.BsonDocument current = document;
                // Each step needs the current value to be a document. For "a.b.c" on {a: {b: 5}},
                // the walk finds 5 for b, sets current to null, and then fails on c.
                foreach (string part in parts)
                {
                    if (current == null || !current.TryGetValue(part, out value))
                    {
                        return false;
                    }

                    current = value.IsBsonDocument ? value.AsBsonDocument : null;
                }
                return true;
        }
    }

    private void WriteHeader()
    {
        for (int i = 0; i < GetFieldPaths().Length; i++)
        {
            GetStreamWriter().Write(GetFieldPaths()[i]);
            if (i != GetFieldPaths().Length - 1)
            {
                GetStreamWriter().Write(GetSeparator());
            }
        }

        GetStreamWriter().Write(GetTerminator());
    }

    public override System.Text.Encoding GetEncoding()
    {
        return encoding;
    }

    public override void SetEncoding(System.Text.Encoding value)
    {
        encoding = value;
    }

    public string GetSeparator()
    {
        return separator;
    }

    public void SetSeparator(string value)
    {
        separator = value;
    }

    public string GetTerminator()
    {
        return terminator;
    }

    public void SetTerminator(string value)
    {
        terminator = value;
    }

    public bool IsRawOutput()
    {
        return rawOutput;
    }

    public void SetRawOutput(bool value)
    {
        rawOutput = value;
    }

    public string[] GetFieldPaths()
    {
        return fieldPaths;
    }

    public void SetFieldPaths(string[] value)
    {
        fieldPaths = value;
    }

    public bool GetTrimValues()
    {
        return trimValues;
    }

    public void SetTrimValues(bool value)
    {
        trimValues = value;
    }

    public bool GetAllowNulls()
    {
        return allowNulls;
    }

    public void SetAllowNulls(bool value)
    {
        allowNulls = value;
    }

    public bool GetSortKeys()
    {
        return sortKeys;
    }

    public void SetSortKeys(bool value)
    {
        sortKeys = value;
    }
}
