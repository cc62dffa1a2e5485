/*
 * Reads table schema for a keyspace from a Cassandra session and builds ConfigurableNode objects
 * with their columns. GetTables and GetTable share one path. First a version check runs. Then one
 * query reads table rows, and a second query reads column rows that fill each node's entries and,
 * depending on the kind value, its option labels, its option names or an entry's active flag. A
 * reorder step then runs for each table. Servers that fail the version-3 check get an empty
 * result, so GetTable throws InternalFailure there.
 */
using System;
using System.Collections.Generic;

using Cassandra;

internal sealed class SchemaLoader
{
    private readonly ISession session;
    private readonly VersionChecks versionChecks;
    /// <summary>
    /// Copied at construction, so later changes to the caller's sequence do not affect SetValues.
    /// </summary>
    private readonly List<string> knownValues;

    internal SchemaLoader(ISession session, VersionChecks versionChecks, IEnumerable<string> knownValues)
    {
        if (session == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324717835));
        if (versionChecks == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706036));
        if (knownValues == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706017));

        this.session = session;
        this.versionChecks = versionChecks;
        this.knownValues = new List<string>(knownValues);
    }

    internal IEnumerable<ConfigurableNode> GetTables(string keyspace)
    {
        // An empty table name means no table clause, so every table in the keyspace is loaded.
        return LoadTables(keyspace, string.Empty);
    }

    internal ConfigurableNode GetTable(string keyspace, string table)
    {
        List<ConfigurableNode> tables = LoadTables(keyspace, table);

        // Reached both when no row matches the name and when the server is below version 3.
        if (tables.Count == 0) throw new InternalFailure(table);

        return tables[0];
    }

    private List<ConfigurableNode> LoadTables(string keyspace, string table)
    {
        if (versionChecks.IsAtLeastV3())
            return QueryTables(keyspace, table);

        // Older servers get an empty list instead of an error.
        return new List<ConfigurableNode>();
    }

    private List<ConfigurableNode> QueryTables(string keyspace, string table)
    {
        List<ConfigurableNode> tables = new List<ConfigurableNode>();

        // Names are spliced into the CQL text through CqlText.QuoteSingle, and the table clause is
        // appended only when a name was given.
        string query = EmbeddedStringTable.GetString(1324706026) + CqlText.QuoteSingle(keyspace);
        if (table != string.Empty)
            query = query + EmbeddedStringTable.GetString(1324705914) + CqlText.QuoteSingle(table);

        foreach (Row row in session.Execute(query).GetRows())
        {
            // Columns are read by position, so the query must keep this order: name at 1, then the
            // secondary and primary values at 2 and 3.
            string name = row.GetValue<string>(1);
            string secondary = row.GetValue<string>(2);
            string primary = row.GetValue<string>(3);

            ConfigurableNode created = new ConfigurableNode(name);
            created.SetSecondaryValue(secondary);
            created.SetPrimaryValue(primary);
            ConfigurableNode node = created;

            tables.Add(node);
        }

        // One query loads columns for all the tables found, before the reorder loop, so that loop
        // sees filled entry lists.
        LoadColumns(tables, keyspace, table);

        foreach (ConfigurableNode node in tables)
        {
            SchemaReader.ReorderColumns(keyspace, node.GetName(), node.GetEntries(), session);
        }
        return tables;
    }

    private void LoadColumns(List<ConfigurableNode> tables, string keyspace, string table)
    {
        ConfigurableNode node;
        string columnName, kind;
        int position;

        string query = EmbeddedStringTable.GetString(1324714567) + CqlText.QuoteSingle(keyspace);
        if (table != string.Empty)
            query += EmbeddedStringTable.GetString(1324725706) + CqlText.QuoteSingle(table);

        RowSet rows = session.Execute(query);
        // Per-table position maps. IndexOfKey gives a new position's rank among the positions seen
        // so far, so each insert keeps the lists ordered even when rows arrive out of order.
        // Example: if positions 2 and then 0 arrive, 0 gets index 0 and is inserted ahead of the
        // item for 2.
        SortedList<int, string> namesByPosition = new SortedList<int, string>();
        SortedList<int, string> labelsByPosition = new SortedList<int, string>();

        // Holds the current table, so the Find and the map reset run only when the row's table
        // name changes.
        node = null;

        foreach (Row row in rows.GetRows())
        {
            TableKeyFilter filter = new TableKeyFilter();

            filter.Key = row.GetValue<string>(1);

            if (null == node || filter.Key != node.GetName())
            {
                node = tables.Find(filter.MatchesKey);
                // Rows for tables not in the list are skipped. Node stays null, so the next row
                // repeats the lookup.
                if (node == null) continue;
                namesByPosition.Clear();
                labelsByPosition.Clear();
            }

            columnName = row.GetValue<string>(2);

            // A row with an empty column name adds nothing and leaves the maps untouched.
            if (columnName == string.Empty) continue;

            ItemValue value = new ItemValue(columnName);
            node.GetEntries().Add(value);

            string values = row.GetValue<string>(7);
            // Column 7 is parsed against the known values supplied at construction.
            value.SetValues(values, knownValues);

            string storageName = row.GetValue<string>(3);
            kind = row.GetValue<string>(5);
            position = row.GetValue<int>(6);

            if (kind == EmbeddedStringTable.GetString(1324676728))
            {
                // SortedList.Add throws ArgumentException if the same position appears twice for
                // one table.
                labelsByPosition.Add(position, columnName);
                int labelIndex = labelsByPosition.IndexOfKey(position);

                LabeledItem item = new LabeledItem(columnName, StorageRouter.IsAllowedName(storageName));
                // The item's flag comes from StorageRouter.IsAllowedName applied to the value in
                // column 3.
                node.GetOptions().GetEntries().Insert(labelIndex, item);
            }
            else if (kind == EmbeddedStringTable.GetString(1324725848))
            {
                namesByPosition.Add(position, columnName);
                int nameIndex = namesByPosition.IndexOfKey(position);
                node.GetOptions().GetNames().Insert(nameIndex, columnName);
            }
            else if (kind == EmbeddedStringTable.GetString(1324725836))
            {
                // This kind only marks the entry active and adds nothing to the option lists.
                value.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Holds the key for the List.Find predicate, so MatchesKey can be passed as a method group.
    /// </summary>
    private sealed class TableKeyFilter
    {
        public string Key;

        public TableKeyFilter()
        {
        }

        internal bool MatchesKey(ConfigurableNode node)
        {
            return node.GetName() == Key;
        }
    }
}
