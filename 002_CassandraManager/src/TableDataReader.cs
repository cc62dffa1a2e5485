/*
 * Serves the rows of a DataTable one at a time as lists of converted values. Column 0 of each row
 * holds a StateHolder whose entries are that row's values, and the remaining columns supply the
 * names and CQL types reported to callers. Open rewinds the cursor that FillRow advances.
 */
using System.Collections.Generic;
using System.Data;

internal sealed class TableDataReader : IScriptHost
{
    private string tableName;
    private readonly List<string> columnNames;
    private readonly List<CqlType> columnTypes;
    private ColumnSchema schema;
    private readonly List<StateHolder> rows;
    private int position;

    internal TableDataReader(DataTable table)
    {
        if (table == null)
        {
            throw new ConfigurationException5(EmbeddedStringTable.GetString(1324726462));
        }

        TableName(EmbeddedStringTable.GetString(1324726446));
        columnNames = new List<string>();
        columnTypes = new List<CqlType>();

        // Starts at 1 to skip the StateHolder column, so a four-column table reports three names.
        for (int i = 1; i < table.Columns.Count; i++)
        {
            columnNames.Add(table.Columns[i].ColumnName);
            columnTypes.Add(RowSetConverter.GetColumnType(table.Columns[i]));
        }

        rows = new List<StateHolder>();
        // Runs after rows is created, because Load appends to it and also sets the schema that
        // FillRow relies on.
        Load(table);
    }

    /// <summary>
    /// Returns false once all rows are consumed; Open starts again from the first row.
    /// </summary>
    public bool FillRow(List<object> row)
    {
        if (position >= rows.Count)
        {
            return false;
        }

        // Pads the caller's list to the column count; slots past the entry's count keep whatever
        // the list already held.
        while (row.Count < columnNames.Count)
        {
            row.Add(null);
        }

        StateHolder entry = rows[position];

        for (int i = 0; i < entry.GetEntries().Count; i++)
        {
            // Each value is converted with the type code and column info at the same index.
            row[i] = CqlLiteralFormatter.ConvertForColumn(entry.GetEntries()[i], schema.GetColumnTypeCodes()[i], schema.GetColumnInfos()[i]);
        }

        position++;
        return true;
    }

    public void Open()
    {
        position = 0;
    }

    public void Close()
    {
    }

    public int CountRows()
    {
        return rows.Count;
    }

    private void Load(DataTable table)
    {
        schema = RowSetConverter.GetColumnTypeMap(table);

        foreach (DataRow row in table.Rows)
        {
            rows.Add((StateHolder)row[0]);
        }
    }

    public string[] ColumnNames()
    {
        return columnNames.ToArray();
    }

    public CqlType[] Columns()
    {
        return columnTypes.ToArray();
    }

    public string TableName()
    {
        return tableName;
    }

    public void TableName(string value)
    {
        tableName = value;
    }
}
