using System;
using System.Collections.Generic;
using System.Linq;

using Cassandra;

/// <summary>
/// Reads table options and columns from the v3 schema tables; the other IQueryService behind
/// StorageRouter is CassandraQueryRepository.
/// </summary>
internal sealed class SchemaReader : IQueryService
{
	private const string ColumnsQuery = "SELECT table_name, column_name, clustering_order, kind, position, type FROM system_schema.columns WHERE keyspace_name = ?";

	private readonly ISession session;
	private readonly VersionChecks versions;
	private readonly List<string> dataCenters;

	internal SchemaReader(ISession session, VersionChecks versions, IEnumerable<string> dataCenters)
	{
		this.session = session ?? throw new ArgumentNullException(nameof(session));
		this.versions = versions ?? throw new ArgumentNullException(nameof(versions));
		this.dataCenters = new List<string>(dataCenters ?? throw new ArgumentNullException(nameof(dataCenters)));
	}

	public IEnumerable<ClientOptions> FindMatches(string keyspace)
	{
		return ReadTables(keyspace, string.Empty);
	}

	public ClientOptions FindMatch(string keyspace, string table)
	{
		List<ClientOptions> tables = ReadTables(keyspace, table);
		if (tables.Count == 0)
		{
			throw new MissingTableException(table);
		}
		return tables[0];
	}

	public bool HasMatch(string keyspace, string table)
	{
		RowSet rows = session.Execute(new SimpleStatement("SELECT table_name FROM system_schema.tables WHERE keyspace_name = ? AND table_name = ?", keyspace, table));
		return rows.GetRows().Any();
	}

	/// <summary>
	/// Puts the entries in the table's column order: partition key and clustering columns by
	/// position, then the other columns in the order they already have.
	/// </summary>
	internal static void ReorderColumns(string keyspace, string table, ItemCollection<ItemValue> entries, ISession session)
	{
		Dictionary<string, int> ranks = new Dictionary<string, int>();
		foreach (Row row in session.Execute(new SimpleStatement(ColumnsQuery + " AND table_name = ?", keyspace, table)).GetRows())
		{
			string kind = row.GetValue<string>(3);
			int position = row.GetValue<int>(4);
			if (kind == EmbeddedStringTable.GetString(1324725848))
			{
				ranks[row.GetValue<string>(1)] = position;
			}
			else if (kind == EmbeddedStringTable.GetString(1324676728))
			{
				ranks[row.GetValue<string>(1)] = 100000 + position;
			}
		}
		List<ItemValue> ordered = entries.Select((entry, index) => new { entry, index })
			.OrderBy(x => ranks.TryGetValue(x.entry.GetName(), out int rank) ? rank : 200000 + x.index)
			.Select(x => x.entry).ToList();
		entries.Clear();
		entries.AddRange(ordered);
	}

	/// <summary>
	/// One ClientOptions per table; an empty table name reads every table of the keyspace. Below
	/// v3 there are no schema tables and nothing is read.
	/// </summary>
	private List<ClientOptions> ReadTables(string keyspace, string table)
	{
		List<ClientOptions> tables = new List<ClientOptions>();
		if (!versions.IsAtLeastV3())
		{
			return tables;
		}
		RowSet rows = table == string.Empty
			? session.Execute(new SimpleStatement(ColumnsQuery, keyspace))
			: session.Execute(new SimpleStatement(ColumnsQuery + " AND table_name = ?", keyspace, table));
		Dictionary<string, SortedList<int, string>> keysByTable = new Dictionary<string, SortedList<int, string>>();
		Dictionary<string, SortedList<int, string>> clusteringByTable = new Dictionary<string, SortedList<int, string>>();
		ClientOptions current = null;
		foreach (Row row in rows.GetRows())
		{
			string tableName = row.GetValue<string>(0);
			if (current == null || current.GetName() != tableName)
			{
				current = tables.FirstOrDefault(t => t.GetName() == tableName);
				if (current == null)
				{
					current = new ClientOptions(tableName);
					tables.Add(current);
					keysByTable[tableName] = new SortedList<int, string>();
					clusteringByTable[tableName] = new SortedList<int, string>();
				}
			}
			string columnName = row.GetValue<string>(1);
			ItemValue column = new ItemValue(columnName);
			current.GetHandlers().AddItem(column);
			column.SetValues(row.GetValue<string>(5), dataCenters);
			string kind = row.GetValue<string>(3);
			int position = row.GetValue<int>(4);
			if (kind == EmbeddedStringTable.GetString(1324676728))
			{
				// Clustering columns keep their order (asc/desc) beside the name.
				clusteringByTable[tableName].Add(position, columnName);
				int index = clusteringByTable[tableName].IndexOfKey(position);
				current.GetFilters().GetEntries().Insert(index, new LabeledItem(columnName, StorageRouter.IsAllowedName(row.GetValue<string>(2))));
			}
			else if (kind == EmbeddedStringTable.GetString(1324725848))
			{
				keysByTable[tableName].Add(position, columnName);
				current.GetFilters().GetNames().Insert(keysByTable[tableName].IndexOfKey(position), columnName);
			}
			else if (kind == EmbeddedStringTable.GetString(1324725836))
			{
				column.SetActive(true);
			}
		}
		return tables;
	}
}
