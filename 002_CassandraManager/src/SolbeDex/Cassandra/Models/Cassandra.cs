/*
 * Declares three enums for the Cassandra models: query consistency levels, CQL column data types
 * and client compression choices.
 */
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Cassandra;
using Cassandra.Compression;
using Cassandra.Data.Linq;
using Cassandra.Mapping;

namespace SolbeDex.Cassandra.Models
{
    internal enum QueryConsistencyLevel
    {
        /// <summary>
        /// Any is value zero, so an unset QueryConsistencyLevel defaults to Any.
        /// </summary>
        Any,
        One,
        Two,
        Three,
        Quorum,
        All,
        LocalQuorum,
        EachQuorum,
        Serial,
        LocalSerial,
        LocalOne
    }

    internal enum ColumnDataType
    {
        /// <summary>
        /// Unknown is value zero, so an unset ColumnDataType defaults to Unknown.
        /// </summary>
        Unknown,
        Ascii,
        Bigint,
        Blob,
        Boolean,
        Counter,
        Decimal,
        Double,
        Float,
        Inet,
        Int,
        List,
        Map,
        Set,
        Text,
        Timestamp,
        Uuid,
        Timeuuid,
        Varchar,
        Varint,
        Tuple,
        UserType,
        Smallint,
        Tinyint,
        Date,
        Time,
        Empty
    }

    internal enum CompressionKind
    {
        /// <summary>
        /// None is value zero, so a default CompressionKind means no compression.
        /// </summary>
        None,
        Snappy,
        LZ4
    }
}
