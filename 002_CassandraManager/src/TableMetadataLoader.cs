/*
 * Loads table definitions from a Cassandra session into ConnectionOptions objects. GetTables and
 * GetTable share LoadTables, which queries only when VersionChecks reports at least V3 and
 * otherwise yields an empty list; an empty table name means every table in the keyspace. Each
 * result row supplies a name, credentials, a keyspace, a formula parsed with the stored keywords,
 * and a list of paths that become ColumnPathSet hosts.
 */
using Cassandra;
using System;
using System.Collections.Generic;

internal sealed class TableMetadataLoader
{
    private readonly ISession session;

    private readonly VersionChecks versionChecks;

    private readonly List<string> keywords;

    internal TableMetadataLoader(ISession session, VersionChecks versionChecks, IEnumerable<string> keywords)
    {
        if (session == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324732790));
        }

        if (versionChecks == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324732771));
        }

        if (keywords == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324732780));
        }

        this.session = session;
        this.versionChecks = versionChecks;
        // Keywords are copied, so later changes to the caller's sequence do not reach parsing.
        this.keywords = new List<string>(keywords);
    }

    internal IEnumerable<ConnectionOptions> GetTables(string keyspace)
    {
        return LoadTables(keyspace, string.Empty);
    }

    internal ConnectionOptions GetTable(string keyspace, string tableName)
    {
        List<ConnectionOptions> tables = LoadTables(keyspace, tableName);
        // This also covers the pre-V3 case, where no query runs and the list is always empty.
        if (tables.Count == 0)
        {
            throw new ConfigurationException5(tableName);
        }

        // Only the first row is used if the query returns several.
        return tables[0];
    }

    private List<ConnectionOptions> LoadTables(string keyspace, string tableName)
    {
        if (versionChecks.IsAtLeastV3())
        {
            return QueryTables(keyspace, tableName);
        }

        return new List<ConnectionOptions>();
    }

    private List<ConnectionOptions> QueryTables(string keyspace, string tableName)
    {
        string query;
        ColumnPathSet pathSet;
        List<ConnectionOptions> result = new List<ConnectionOptions>();
        // Keyspace and table names enter the query as single-quoted CQL literals.
        query = EmbeddedStringTable.GetString(1324732761) + CqlText.QuoteSingle(keyspace);
        if (tableName != string.Empty)
        {
            query = query + EmbeddedStringTable.GetString(1324733115) + CqlText.QuoteSingle(tableName);
        }

        foreach (Row row in session.Execute(query).GetRows())
        {
            FormulaNode formula;
            ConnectionOptions options;
            // Columns are read by position, and positions 0 and 5 are not read; a null username,
            // password, keyspace or formula text becomes empty.
            string name = row.GetValue<string>(1);
            List<string> paths = row.GetValue<List<string>>(2);
            string username = row.GetValue<string>(3) ?? string.Empty;
            string password = row.GetValue<string>(4) ?? string.Empty;
            string keyspaceName = row.GetValue<string>(6) ?? string.Empty;
            formula = FormulaNode.Parse(row.GetValue<string>(7) ?? string.Empty, keywords);
            // Quoting is turned off on the parsed formula here and on each path's columns below.
            formula.SetQuoted(false);
            ConnectionOptions created = new ConnectionOptions(name);
            created.SetUsername(username);
            created.SetPassword(password);
            created.SetKeyspace(keyspaceName);
            created.SetOptions(formula);
            options = created;
            foreach (string path in paths)
            {
                pathSet = new ColumnPathSet();
                pathSet.SetPath(path, keywords);
                pathSet.GetColumns().SetQuoted(false);
                options.Hosts().Add(pathSet);
            }

            result.Add(options);
        }

        return result;
    }
}
