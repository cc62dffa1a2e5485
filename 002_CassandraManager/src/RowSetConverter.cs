/*
 * Turns a Cassandra RowSet into a DataTable and lets callers read back the type data stored on it.
 * BuildDataTable first adds an unnamed object column that holds a per-row StateHolder. It then
 * adds one typed column per CQL column, tagging each one's ExtendedProperties with its CqlType,
 * while a ColumnSchema on the table's ExtendedProperties records each column's type code and type
 * info. GetColumnTypeMap and GetColumnType read these tags back, and FormatValue uses a column's
 * tag to format a value.
 */
using Cassandra;
using System;
using System.Data;
using System.Threading;

internal static class RowSetConverter
    {
        public static DataTable BuildDataTable(RowSet rowSet, CancellationToken cancellationToken)
        {
            DataTable table = new DataTable();
            int index;
            StateHolder state;
            object[] values;
            object value;
            ColumnSchema schema = new ColumnSchema();
            table.ExtendedProperties.Add(EmbeddedStringTable.GetString(1324665575), schema);
            bool hasColumns = false;
            table.BeginLoadData();
            try
            {
                CqlType type;
                DataColumn column;
                string text;
                // Index 0 is reserved for this column, so CQL column i lands at table column i +
                // 1, and the row values below are shifted the same way.
                DataColumn stateColumn = new DataColumn(string.Empty, typeof(object));
                table.Columns.Add(stateColumn);
                // Columns are added in rowSet order, so the schema's order matches rowSet.Columns,
                // which the row loop indexes directly.
                foreach (CqlColumn cqlColumn in rowSet.Columns)
                {
                    type = CqlTypeMapper.ToDataType(cqlColumn);
                    column = new DataColumn(cqlColumn.Name, GetClrType(type));
                    column.ExtendedProperties.Add(EmbeddedStringTable.GetString(1324665543), type);
                    table.Columns.Add(column);
                    hasColumns = true;
                    schema.AddColumn(cqlColumn.TypeCode, cqlColumn.TypeInfo);
                }
                foreach (Row row in rowSet.GetRows())
                {
                    // Cancellation is checked once per row. If it fires, the finally block still
                    // ends load mode, the exception propagates, and AcceptChanges is skipped.
                    cancellationToken.ThrowIfCancellationRequested();
                    values = new object[row.Length + 1];
                    state = new StateHolder();
                    values[0] = state;
                    for (index = 0; index < row.Length; index++)
                    {
                        value = CqlLiteralFormatter.ConvertForColumn(row[index], rowSet.Columns[index].TypeCode, rowSet.Columns[index].TypeInfo);
                        values[index + 1] = value;
                        if (value != DBNull.Value)
                        {
                            text = value as string;
                            if (text != null)
                            {
                                // The level ends as the highest CountSeparatedParts result among
                                // this row's non-null string values; with counts 1 and 3 it ends
                                // at 3. A row with no string values keeps the StateHolder's
                                // initial level.
                                state.SetLevel(Math.Max(state.GetLevel(), TextUtil.CountSeparatedParts(text)));
                            }
                        }
                        // Entries receive the raw driver value rather than the converted one, and
                        // every cell is added, including nulls.
                        state.GetEntries().Add(row[index]);
                    }
                    table.Rows.Add(values);
                }
            }
            finally
            {
                table.EndLoadData();
            }
            // Marks all loaded rows Unchanged, so later edits are tracked as modifications against
            // this data.
            table.AcceptChanges();
            // When there are no CQL columns, the table, which holds only the state column, is
            // discarded and null is returned.
            if (!hasColumns)
            {
                return null;
            }
            return table;
        }

        public static ColumnSchema GetColumnTypeMap(DataTable table)
        {
            return (ColumnSchema)table.ExtendedProperties[EmbeddedStringTable.GetString(1324665575)];
        }

        /// <summary>
        /// Unboxes the tag set by BuildDataTable; a column without that tag, such as the state
        /// column at index 0, makes the cast throw.
        /// </summary>
        public static CqlType GetColumnType(DataColumn column)
        {
            return (CqlType)column.ExtendedProperties[EmbeddedStringTable.GetString(1324665543)];
        }

        public static string FormatValue(object value, DataColumn column)
        {
            return CqlLiteralFormatter.FormatForType(value, GetColumnType(column));
        }
        /// <summary>
        /// Collection, temporal, identifier, geometric and other structured types map to string,
        /// while numeric, boolean and blob types keep native CLR types; an unlisted value throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static Type GetClrType(CqlType type)
        {
            switch (type)
            {
                case CqlType.Ascii:
                case CqlType.Text:
                case CqlType.Timestamp:
                case CqlType.Uuid:
                case CqlType.Varchar:
                case CqlType.Varint:
                case CqlType.Timeuuid:
                case CqlType.Inet:
                case CqlType.List:
                case CqlType.Map:
                case CqlType.Set:
                case CqlType.Date:
                case CqlType.Time:
                case CqlType.Duration:
                case CqlType.Point:
                case CqlType.LineString:
                case CqlType.Polygon:
                case CqlType.Vector:
                    return typeof(string);
                case CqlType.Bigint:
                case CqlType.Counter:
                    return typeof(long);
                case CqlType.Boolean:
                    return typeof(bool);
                case CqlType.Decimal:
                    return typeof(decimal);
                case CqlType.Float:
                    return typeof(float);
                case CqlType.Double:
                    return typeof(double);
                case CqlType.Int:
                    return typeof(int);
                case CqlType.UserType:
                    return typeof(string);
                case CqlType.Tuple:
                    return typeof(string);
                case CqlType.Smallint:
                    return typeof(short);
                case CqlType.Tinyint:
                    return typeof(sbyte);
                case CqlType.Blob:
                    return typeof(byte[]);
                case CqlType.Custom:
                    return typeof(string);
                default:
                    throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324665504));
            }

        }
    }
