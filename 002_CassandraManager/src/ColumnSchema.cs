/*
 * Collects column type codes and column info objects in two parallel lists kept in step by
 * AddColumn, so position i in both describes the same column; the getters hand back the live lists
 * as read-only views.
 */
using Cassandra;
using System.Collections.Generic;

internal sealed class ColumnSchema
{
    private readonly List<Cassandra.ColumnTypeCode> columnTypeCodes = new List<ColumnTypeCode>();

    private readonly List<Cassandra.IColumnInfo> columnInfos = new List<IColumnInfo>();

    internal void AddColumn(Cassandra.ColumnTypeCode typeCode, Cassandra.IColumnInfo columnInfo)
    {
        columnTypeCodes.Add(typeCode);
        columnInfos.Add(columnInfo);
    }

    public IReadOnlyList<Cassandra.ColumnTypeCode> GetColumnTypeCodes()
    {
        return columnTypeCodes;
    }

    public IReadOnlyList<Cassandra.IColumnInfo> GetColumnInfos()
    {
        return columnInfos;
    }
}
