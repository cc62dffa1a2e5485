/*
 * Forwards keyspace lookups to one of two backends, chosen once in the constructor: SchemaReader,
 * which also receives the version checks, when useQueries is false, and CassandraQueryRepository
 * otherwise.
 */
using System.Collections.Generic;
using Cassandra;

internal sealed class StorageRouter : IQueryService
{
    private readonly IQueryService inner;

    internal StorageRouter(ISession session, VersionChecks versions, IEnumerable<string> keyspaces, bool useQueries)
    {
        if (!useQueries)
        {
            inner = new SchemaReader(session, versions, keyspaces);
        }
        else
        {
            inner = new CassandraQueryRepository(session, keyspaces);
        }
    }

    public IEnumerable<ClientOptions> FindMatches(string keyspace)
    {
        return inner.FindMatches(keyspace);
    }

    public ClientOptions FindMatch(string keyspace, string name)
    {
        return inner.FindMatch(keyspace, name);
    }

    public bool HasMatch(string keyspace, string name)
    {
        return inner.HasMatch(keyspace, name);
    }

    internal static bool IsAllowedName(string name)
    {
        // The comparison is case-insensitive through ToLowerInvariant, and only a match with the
        // second string returns true; every other name returns false, and a null name throws.
        string lowered = name.ToLowerInvariant();

        if (lowered == EmbeddedStringTable.GetString(1324676799))
        {
            return false;
        }

        if (lowered == EmbeddedStringTable.GetString(1324676610))
        {
            return true;
        }

        return false;
    }
}
