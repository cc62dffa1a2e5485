/*
 * Parameterless delegate whose call yields one Row from the Cassandra driver namespace.
 */
using Cassandra;

internal delegate Row RowProducer();
