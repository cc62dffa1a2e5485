/// <summary>
/// Streams every row of one named table from a Cassandra session into lists supplied by the caller.
/// Open must run first: it looks up the table's column handlers, builds and executes a select over
/// those columns, and keeps the row set, its enumerator and the mapped column types. FillRow then
/// consumes one row per call until the enumerator is exhausted, and Close disposes the enumerator.
/// CountRows issues its own separate query.
/// </summary>
internal sealed class CassandraRowReader : IScriptHost {
    private CqlType[] columns;
    private readonly SessionNode sessionNode;
    private readonly string tableName;
    private readonly System.Collections.Generic.List<string> columnNames;
    private Cassandra.RowSet rowSet;
    private System.Collections.Generic.IEnumerator<Cassandra.Row> rowEnumerator;

    internal CassandraRowReader(IDocumentModel model, string name) {
        // The model must be a SessionNode, because Open and CountRows need its session lookup and
        // session handle; any other model fails at construction.
        sessionNode = model as SessionNode ?? throw new ConfigurationException5(EmbeddedStringTable.GetString(1324677000));
        tableName = name ?? throw new ConfigurationException5(EmbeddedStringTable.GetString(1324726426));
        columnNames = new System.Collections.Generic.List<string>();
    }

    public bool FillRow(System.Collections.Generic.List<object> values) {
        if (!rowEnumerator.MoveNext())
            return false;
        // Pads the list with nulls up to the column count so the indexed writes below stay inside
        // it; for example, an empty list and three columns gives three nulls.
        for (; values.Count < columnNames.Count; values.Add(null)) {
        }
        Cassandra.Row row = rowEnumerator.Current;
        for (int index = 0; index < row.Length; ++index) {
            // Each raw value is converted using the CQL type code and type info of the result
            // column at the same position.
            object value = CqlLiteralFormatter.ConvertForColumn(row[index], rowSet.Columns[index].TypeCode, rowSet.Columns[index].TypeInfo);
            values[index] = value;
        }
        return true;
    }

    public void Open() {
        ClientOptions tableInfo = sessionNode.LookupSession(tableName);
        if (tableInfo == null)
            throw new System.Exception(EmbeddedStringTable.GetString(1324726410) + tableName + EmbeddedStringTable.GetString(1324726393));
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
        foreach (ItemValue column in tableInfo.GetHandlers()) {
            // Commas go only between names, so the column list has no leading or trailing
            // separator.
            if (stringBuilder.Length != 0)
                stringBuilder.Append(',');
            stringBuilder.Append(CqlText.QuoteString(column.GetName()));
            columnNames.Add(column.GetName());
        }
        Cassandra.ISession session = sessionNode.GetSessionHandle();
        string cql = EmbeddedStringTable.GetString(1324723865) + stringBuilder + EmbeddedStringTable.GetString(1324723847) + CqlText.QuoteString(tableInfo.GetName());
        rowSet = session.Execute(cql);
        rowEnumerator = rowSet.GetEnumerator();
        SetColumns(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Select<Cassandra.CqlColumn, CqlType>(rowSet.Columns, column => CqlTypeMapper.ToDataType(column))));
    }

    public void Close() {
        rowEnumerator?.Dispose();
        rowEnumerator = null;
    }

    public int CountRows() {
        Cassandra.RowSet countResult = sessionNode.GetSessionHandle().Execute(EmbeddedStringTable.GetString(1324670474) + CqlText.QuoteString(tableName));
        return (int)System.Linq.Enumerable.FirstOrDefault(countResult).GetValue<long>(0);
    }

    public string[] ColumnNames() {
        return columnNames.ToArray();
    }

    public CqlType[] Columns() {
        return columns;
    }

    private void SetColumns(CqlType[] value) {
        columns = value;
    }

    public string TableName() {
        return tableName;
    }

    public void TableName(string value) {
    }
}
