/*
 * Writes rows of values into one worksheet of a spreadsheet package opened over the base writer's
 * file stream. WriteHeader creates the package and worksheet and optionally writes the column
 * names, and each LoadItems call then appends one row, so WriteHeader must run before any
 * LoadItems. Close saves and disposes the package before closing the base.
 */
using System;
using System.Collections.Generic;
using System.IO;
using OfficeOpenXml;

internal sealed class ExcelRowWriter : FileWriterBase
{
    private ExcelPackage package;
    private ExcelWorksheet worksheet;
    /// <summary>
    /// Count of rows already written; cell rows are 1-based, so rowIndex + 1 is the next free row,
    /// and after a header the first data row lands on row 2.
    /// </summary>
    private int rowIndex;
    private bool writeHeader = true;
    private string sheetName = EmbeddedStringTable.GetString(1324676092);

    internal ExcelRowWriter(string path) : base(path)
    {
    }

    public override void LoadItems(List<object> items)
    {
        for (int i = 0; i < items.Count; i++)
        {
            worksheet.Cells[rowIndex + 1, i + 1].Value = ToCellValue(items[i]);
        }
        rowIndex++;
    }

    /// <summary>
    /// Nulls become empty cells, strings, ints, floats, doubles, longs, bools and decimals are
    /// stored natively, short and sbyte widen to int, and everything else is stored as text from
    /// CqlLiteralFormatter.FormatValue.
    /// </summary>
    private object ToCellValue(object value)
    {
        if (value is DBNull || value == null)
        {
            return null;
        }
        if (value is string || value is int || value is float || value is double
            || value is long || value is bool || value is decimal)
        {
            return value;
        }
        if (value is short shortValue)
        {
            return (int)shortValue;
        }
        if (value is sbyte sbyteValue)
        {
            return (int)sbyteValue;
        }
        return CqlLiteralFormatter.FormatValue(value);
    }

    public override void Close()
    {
        // The null check makes a second Close skip saving and disposing.
        if (package != null)
        {
            package.Save();
            package.Dispose();
            package = null;
        }
        worksheet = null;
        base.Close();
    }

    protected override void WriteHeader(FileStream stream)
    {
        package = new ExcelPackage(stream);
        // A null or empty sheet name falls back to the same table string as the field's initial
        // value.
        string name = string.IsNullOrEmpty(GetSheetName()) ? EmbeddedStringTable.GetString(1324676092) : GetSheetName();
        worksheet = package.Workbook.Worksheets.Add(name);
        rowIndex = 0;
        if (GetWriteHeader())
        {
            WriteColumnNames();
        }
    }

    private void WriteColumnNames()
    {
        for (int i = 0; i < GetItems().Length; i++)
        {
            worksheet.Cells[rowIndex + 1, i + 1].Value = GetItems()[i];
        }
        rowIndex++;
    }

    internal bool GetWriteHeader()
    {
        return writeHeader;
    }

    internal void SetWriteHeader(bool value)
    {
        writeHeader = value;
    }

    internal string GetSheetName()
    {
        return sheetName;
    }

    internal void SetSheetName(string value)
    {
        sheetName = value;
    }
}
