/*
 * Contains a menu action that passes a node's product ancestor to a resolved view, and an exporter
 * that writes BSON documents into one EPPlus worksheet. OnOpen prepares the file, the formatter
 * and the sheet, and writes the header row if that option is on. Each OnWrite places the values
 * named by the dotted header paths into the next row, and OnClose saves the package. The row field
 * is the zero-based index of the next row and is converted to EPPlus's one-based cell indexes.
 */
using System;
using System.IO;
using System.Linq;
using OfficeOpenXml;
using MongoDB.Bson;


internal sealed class ProviderWrapper : IItemSink
{
    private readonly AppConfig config;

    public ProviderWrapper(AppConfig appConfig)
    {
        if (appConfig == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734617));
        }

        config = appConfig;
    }

    // Opens the keyspace dialog for a new keyspace on the workbook above the node.
    public void Accept(IDocumentNode node, MenuItem item)
    {
        ((IProviderPair<IFileSink, IEntryEditor>)config.Resolve<IBoundView>()).GetView().Attach(NodeHelpers.FindProductAncestor(node));
    }
}

internal sealed class ExcelExporter : SyncHost
{
    private bool overwrite;
    private bool writeHeader;

    private string[] headers;
    private string sheetName;
    private TimeZoneKind timeZone;
    private ExcelFormat format;

    private readonly string path;
    private int row;
    private BsonValueFormatter formatter;
    private ExcelPackage package;
    private ExcelWorksheet sheet;

    /// <summary>
    /// The defaults are a header row, no headers, an embedded sheet name, the default format and
    /// UTC; overwrite stays false.
    /// </summary>
    public ExcelExporter(string filePath)
    {
        if (filePath == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324676083));

        path = filePath;

        SetWriteHeader(true);
        SetHeaders(new string[0]);
        SetSheetName(EmbeddedStringTable.GetString(1324676092));
        SetFormat(default);
        SetTimeZone(TimeZoneKind.Utc);
    }

    protected override void OnOpen()
    {
        // With overwrite off, ExcelPackage opens an existing file instead of replacing it.
        if (GetOverwrite() && File.Exists(path))
        {
            File.Delete(path);
        }

        // The time-zone setting reaches only this formatter, which handles values that have no
        // native cell type.
        formatter = new(GetFormat(), GetTimeZone());
        formatter.SetUseIndentation(true);

        FileInfo fi = new(path);
        package = new ExcelPackage(fi);
        sheet = package.Workbook.Worksheets.Add(GetSheetName());

        row = 0;

        if (GetWriteHeader())
        {
            WriteHead();
        }
    }

    /// <summary>
    /// Save writes the workbook to the path. The null check covers a close that happens without a
    /// successful open.
    /// </summary>
    protected override void OnClose()
    {
        package?.Save();
    }

    protected override void OnWrite(BsonDocument document)
    {
        bool empty = true;
        // A header such as address.city is split into the path parts [address, city], and column i
        // is filled from header i.
        var paths = GetHeaders().Select(z => z.Split('.')).ToList();
        for (int column = 0; column < paths.Count; column++)
        {
            BsonValue value;
            if (GetValue(document, paths[column], out value))
            {
                sheet.Cells[row + 1, column + 1].Value = ConvertValue(value);
                empty = false;
            }
        }

        // A document that matches none of the header paths leaves no blank row, and the next
        // document reuses the same row.
        if (!empty)
        {
            row++;
        }
    }

    /// <summary>
    /// Double, string, boolean, date, null, 32- and 64-bit integers and Decimal128 become native
    /// cell values, with dates written as UTC DateTime. Every other type becomes formatter text.
    /// </summary>
    private object ConvertValue(BsonValue value)
    {
        switch (value.BsonType)
        {
            case BsonType.Double:
                {
                    return value.AsDouble;
                }
            case BsonType.String:
                {
                    return value.AsString;
                }
            case BsonType.Boolean:
                {
                    return value.AsBoolean;
                }
            case BsonType.DateTime:
                {
                    return value.ToUniversalTime();
                }
            case BsonType.Null:
                {
                    return null;
                }
            case BsonType.Int32:
                {
                    return value.AsInt32;
                }
            case BsonType.Decimal128:
                {
                    return value.AsDecimal;
                }
            case BsonType.Int64:
                {
                    return value.AsInt64;
                }
            default:
                {
                    return formatter.Format(value);
                }
        }
    }

    /// <summary>
    /// The header texts go into the first row and row becomes 1, so data starts on the second row.
    /// </summary>
    private void WriteHead()
    {
        for (int i = 0; i < GetHeaders().Length; i++)
        {
            sheet.Cells[row + 1, i + 1].Value = GetHeaders()[i];
        }
        row++;
    }

    /// <summary>
    /// string.Split always returns at least one part, so OnWrite never reaches the zero case. With
    /// several parts, each part before the last must name a nested document, while the last value
    /// can be any type. A missing key or a non-document value along the way returns false.
    /// </summary>
    private static bool GetValue(BsonDocument document, string[] parts, out BsonValue value)
    {
        int count = parts.Length;
        switch (count)
        {
            case 0:
                {
                    throw new Exception(EmbeddedStringTable.GetString(1324675638));
                }
            case 1:
                {
                    return document.TryGetValue(parts[0], out value);
                }
            default:
                {
                    value = null;
                    var current = document;
                    foreach (var part in parts)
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
    }

    public bool GetOverwrite() => overwrite;
    public void SetOverwrite(bool value) => overwrite = value;
    public bool GetWriteHeader() => writeHeader;
    public void SetWriteHeader(bool value) => writeHeader = value;
    public string[] GetHeaders() => headers;
    public void SetHeaders(string[] value) => headers = value;
    public string GetSheetName() => sheetName;
    public void SetSheetName(string value) => sheetName = value;
    public TimeZoneKind GetTimeZone() => timeZone;
    public void SetTimeZone(TimeZoneKind value) => timeZone = value;
    public ExcelFormat GetFormat() => format;
    public void SetFormat(ExcelFormat value) => format = value;
}
