using System.Collections.Generic;
using System.Data;

/// <summary>
/// A source database that rows are imported from: open and close it, list its tables, count and
/// read a table's rows.
/// </summary>
internal abstract class DatabaseAccess
{
	public abstract void Open();

	public abstract void Close4();

	public abstract IReadOnlyList<string> GetTableNames();

	public abstract IDataReader ExecuteReader(string tableName);

	public abstract int ExecuteNonQuery(string tableName);
}
