/*
 * Inspects a BSON document and reports a boolean through its out parameter.
 */
using MongoDB.Bson;

internal delegate void RecordHandler(BsonDocument document, out bool result);
