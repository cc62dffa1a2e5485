using System;
using System.Collections.Generic;

/// <summary>
/// Provides the current mode for a cassandraversion
/// </summary>
internal static class ModeNames
{
    /// <summary>
    /// Converts the current <see cref="CassandraVersion"/> to an sh version
    /// </summary>
    /// <param name="version">The Cassandra version to convert</param>
    /// <returns></returns>
    public static string GetName(CassandraVersion version) => version switch
    {
        CassandraVersion.Cassandra3 => EmbeddedStringTable.GetString(1324633497),
        CassandraVersion.Cassandra40 => EmbeddedStringTable.GetString(1324633476),
        CassandraVersion.Cassandra41 => EmbeddedStringTable.GetString(1324633458),
        CassandraVersion.Cassandra43 => EmbeddedStringTable.GetString(1324633470),
        _ => throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324633453))
    };

    /// <summary>
    /// Determines the version from the specified string
    /// </summary>
    /// <param name="version">The version string to convert</param>
    /// <returns>The converted <see cref="CassandraVersion"/></returns>
    public static CassandraVersion Parse(string version)
    {
        // Must stay the exact inverse of GetName. Each label added there needs a matching arm
        // here, or Parse will throw for a name that GetNames offers.
        return version switch
        {
            var v when v == EmbeddedStringTable.GetString(1324633497) => CassandraVersion.Cassandra3,
            var v when v == EmbeddedStringTable.GetString(1324633476) => CassandraVersion.Cassandra40,
            var v when v == EmbeddedStringTable.GetString(1324633458) => CassandraVersion.Cassandra41,
            var v when v == EmbeddedStringTable.GetString(1324633470) => CassandraVersion.Cassandra43,
            _ => throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324633430))
        };
    }

    /// <summary>
    /// Yields the labels in a fixed order, lazily, calling GetName each time the sequence is
    /// enumerated.
    /// </summary>
    public static IEnumerable<string> GetNames()
    {
        yield return GetName(CassandraVersion.Cassandra3);

        yield return GetName(CassandraVersion.Cassandra40);

        yield return GetName(CassandraVersion.Cassandra41);

        yield return GetName(CassandraVersion.Cassandra43);
    }
}
