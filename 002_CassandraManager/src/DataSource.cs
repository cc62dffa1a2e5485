using System.Collections.Generic;
using MongoDB.Bson;

/// <summary>
/// A source whose records are all loaded as documents for a sync or import run.
/// </summary>
internal interface DataSource
{
	IEnumerable<BsonDocument> LoadAllRecords();
}
