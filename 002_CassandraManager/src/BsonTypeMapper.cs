/*
 * Picks a CQL column type for a BSON value by switching on its BsonType. Binary values are split
 * further by subtype: the two UUID subtypes give Uuid and every other subtype gives Blob. BSON
 * types with no listed counterpart, and any type not named in the switch, fall back to Varchar.
 */
using MongoDB.Bson;

internal static class BsonTypeMapper
{
    internal static CqlType MapToColumnType(BsonValue value)
    {
        switch (value.BsonType)
        {
            case BsonType.Double:
                return CqlType.Double;
            case BsonType.String:
                return CqlType.Varchar;
            // Only the outer type is mapped here, so a document gives Map and an array gives List
            // whatever their elements hold.
            case BsonType.Document:
                return CqlType.Map;
            case BsonType.Array:
                return CqlType.List;
            case BsonType.Boolean:
                return CqlType.Boolean;
            case BsonType.DateTime:
                return CqlType.Timestamp;
            case BsonType.Int32:
                return CqlType.Int;
            case BsonType.Int64:
                return CqlType.Bigint;
            case BsonType.Decimal128:
                return CqlType.Decimal;
            case BsonType.Binary:
                // Only the binary subtype matters. For example, a UuidLegacy value gives Uuid,
                // while an MD5 or user-defined value gives Blob.
                switch (value.AsBsonBinaryData.SubType)
                {
                    case BsonBinarySubType.UuidLegacy:
                    case BsonBinarySubType.UuidStandard:
                        return CqlType.Uuid;
                    case BsonBinarySubType.Binary:
                    case BsonBinarySubType.Function:
                    case BsonBinarySubType.OldBinary:
                    case BsonBinarySubType.MD5:
                    case BsonBinarySubType.Encrypted:
                    case BsonBinarySubType.UserDefined:
                        return CqlType.Blob;
                    default:
                        return CqlType.Blob;
                }
            // ObjectId, Null, regex, JavaScript, BSON Timestamp and the rest have no direct CQL
            // type, so they map to Varchar, as the default branch does.
            case BsonType.EndOfDocument:
            case BsonType.Undefined:
            case BsonType.ObjectId:
            case BsonType.Null:
            case BsonType.RegularExpression:
            case BsonType.JavaScript:
            case BsonType.Symbol:
            case BsonType.JavaScriptWithScope:
            case BsonType.Timestamp:
            case BsonType.MaxKey:
            case BsonType.MinKey:
                return CqlType.Varchar;
            default:
                return CqlType.Varchar;
        }
    }
}
