/*
 * Turns rows of a DataTable into a script of per-row statements for the record named by an
 * IGridRecord. The insert, update and delete methods each loop over the given rows, put a fixed
 * separator between consecutive statements, and format each cell through
 * RowSetConverter.FormatValue with its column. Updates and deletes share BuildKeyCondition, which
 * matches a row on the column names listed by the record state's filters. Every column-index loop
 * starts at 1, so column 0 is only used when a key name matches it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;

internal sealed class DataTableScriptWriter
{
    /// <summary>
    /// Supplies the quoted name written into every statement and, through its record state, the key
    /// column list.
    /// </summary>
    private readonly IGridRecord record;
    private readonly DataTable table;
    internal DataTableScriptWriter(IGridRecord record, DataTable table)
    {
        if (record == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324721105));
        }
        if (table == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324721114));
        }

        this.record = record;
        this.table = table;
    }
    /// <summary>
    /// An empty row sequence yields an empty string, because only the shared prefix is built
    /// outside the row loop.
    /// </summary>
    internal string GenerateInserts(IEnumerable<DataRow> rows)
    {
        StringBuilder script;
        int valueIndex;
        StringBuilder header = new StringBuilder();
        header.Append(EmbeddedStringTable.GetString(1324721095) + CqlText.QuoteString(this.record.GetName()) + EmbeddedStringTable.GetString(1324678341));
        int columnIndex;
        for (columnIndex = 1; columnIndex < this.table.Columns.Count; columnIndex++)
        {
            if (columnIndex != 1)
            {
                header.Append(EmbeddedStringTable.GetString(1324673739));
            }

            header.Append(CqlText.QuoteString(this.table.Columns[columnIndex].ColumnName));
        }
        header.Append(EmbeddedStringTable.GetString(1324721080));
        // The prefix is built once and reused for every row, so the column order here matches the
        // value order written for each row.
        string insertPrefix = header.ToString();
        script = new StringBuilder();
        foreach (DataRow row in rows)
        {
            // A non-empty builder means a statement was already written, so the separator falls
            // only between statements, never before the first.
            if (script.Length != 0)
            {
                script.Append(EmbeddedStringTable.GetString(1324675686));
            }

            script.Append(insertPrefix);
            for (valueIndex = 1; valueIndex < this.table.Columns.Count; valueIndex++)
            {
                if (valueIndex != 1)
                {
                    script.Append(EmbeddedStringTable.GetString(1324675612));
                }
                script.Append(EmbeddedStringTable.GetString(1324666225));
                script.Append(RowSetConverter.FormatValue(row[valueIndex], this.table.Columns[valueIndex]));
            }
            script.Append(EmbeddedStringTable.GetString(1324721068));
        }
        return script.ToString();
    }
    internal string GenerateUpdates(IEnumerable<DataRow> rows)
    {
        StringBuilder script = new StringBuilder();
        foreach (DataRow row in rows)
        {
            if (script.Length != 0)
            {
                script.Append(EmbeddedStringTable.GetString(1324675686));
            }

            // Key columns are reread from the record state for each row and later compared by
            // exact string match against column names.
            List<string> keyColumns = new List<string>(this.record.GetRecordState().GetFilters().ToFlatList());
            string columnName;
            string condition = this.BuildKeyCondition(row, keyColumns, true);
            StringBuilder assignments = new StringBuilder();
            for (int columnIndex = 1; columnIndex < this.table.Columns.Count; columnIndex++)
            {
                columnName = this.table.Columns[columnIndex].ColumnName;
                // Only columns not in the key list become assignments; key columns go into the
                // condition instead.
                if (keyColumns.IndexOf(columnName) == -1)
                {
                    if (assignments.Length != 0)
                    {
                        assignments.Append(EmbeddedStringTable.GetString(1324675612));
                    }
                    string value = RowSetConverter.FormatValue(row[columnIndex], this.table.Columns[columnIndex]);
                    assignments.Append(EmbeddedStringTable.GetString(1324666225) + CqlText.QuoteString(columnName) + EmbeddedStringTable.GetString(1324723941) + value);
                }
            }
            // A row with no non-key column makes the method return an empty string at once,
            // dropping statements already built for earlier rows.
            if (assignments.Length == 0)
            {
                return string.Empty;
            }
            script.Append(EmbeddedStringTable.GetString(1324721047) + CqlText.QuoteString(this.record.GetName()) + EmbeddedStringTable.GetString(1324721029));
            script.Append(assignments.ToString());
            script.Append(EmbeddedStringTable.GetString(1324721011) + condition + EmbeddedStringTable.GetString(1324676363));
        }
        return script.ToString();
    }
    /// <summary>
    /// forUpdate picks the separator and indent. With keys [a, b] the result is indent, quoted a,
    /// the assignment string and a's value, then the joining string, separator, indent, quoted b,
    /// the assignment string and b's value.
    /// </summary>
    private string BuildKeyCondition(DataRow row, List<string> keyColumns, bool forUpdate)
    {
        StringBuilder condition = new StringBuilder();
        string separator = forUpdate ? EmbeddedStringTable.GetString(1324675686) : EmbeddedStringTable.GetString(1324675284);
        string indent = forUpdate ? EmbeddedStringTable.GetString(1324666225) : string.Empty;
        foreach (string keyColumn in keyColumns)
        {
            if (condition.Length != 0)
            {
                condition.Append(EmbeddedStringTable.GetString(1324720995) + separator);
            }
            // Keys are looked up by name, so a key may sit at any column index, including 0.
            int columnIndex = this.table.Columns.IndexOf(keyColumn);
            string value = RowSetConverter.FormatValue(row[columnIndex], this.table.Columns[columnIndex]);
            condition.Append(indent + CqlText.QuoteString(keyColumn) + EmbeddedStringTable.GetString(1324723941) + value);
        }

        return condition.ToString();
    }
    internal string GenerateDeletes(IEnumerable<DataRow> rows)
    {
        StringBuilder script = new StringBuilder();
        foreach (DataRow row in rows)
        {
            if (script.Length != 0)
            {
                script.Append(EmbeddedStringTable.GetString(1324675686));
            }

            // Unlike updates, every row yields a statement here, even when all its columns are
            // keys.
            List<string> keyColumns = new List<string>(this.record.GetRecordState().GetFilters().ToFlatList());
            string condition = this.BuildKeyCondition(row, keyColumns, false);
            script.Append(EmbeddedStringTable.GetString(1324721004) + CqlText.QuoteString(this.record.GetName()) + EmbeddedStringTable.GetString(1324720961) + condition + EmbeddedStringTable.GetString(1324676363));
        }

        return script.ToString();
    }
}
