/*
 * Converts between BSON driver enum values and display names. GetBsonTypeName and
 * GetBinarySubtypeName map enum values to fixed strings, and ParseBinarySubtype maps subtype names
 * back. The static constructor builds the list that GetBinarySubtypeNames hands out, using
 * GetBinarySubtypeName, so the list and the lookups always agree.
 */
using System;
using System.Collections.Generic;
using MongoDB.Bson;

internal sealed class BsonNames
{
    /// <summary>
    /// Filled once by the static constructor with the eight subtypes that ParseBinarySubtype
    /// recognizes, so every listed name parses back to its own subtype.
    /// </summary>
    private static readonly List<string> subtypeNames;

    static BsonNames()
    {
        BsonNames.subtypeNames = new List<string>
        {
            BsonNames.GetBinarySubtypeName(BsonBinarySubType.Binary),
            BsonNames.GetBinarySubtypeName(BsonBinarySubType.Function),
            BsonNames.GetBinarySubtypeName(BsonBinarySubType.OldBinary),
            BsonNames.GetBinarySubtypeName(BsonBinarySubType.UuidLegacy),
            BsonNames.GetBinarySubtypeName(BsonBinarySubType.UuidStandard),
            BsonNames.GetBinarySubtypeName(BsonBinarySubType.MD5),
            BsonNames.GetBinarySubtypeName(BsonBinarySubType.Encrypted),
            BsonNames.GetBinarySubtypeName(BsonBinarySubType.UserDefined)
        };
    }

    /// <summary>
    /// Each handled value maps to a Bson-prefixed name. A value not listed, such as one cast from
    /// an out-of-range integer, throws ArgumentOutOfRangeException instead of returning a default.
    /// </summary>
    public static string GetBsonTypeName(BsonType a)
    {
        switch (a)
        {
            case BsonType.Binary:
                return "BsonBinary";
            case BsonType.Int32:
                return "BsonInt32";
            case BsonType.Int64:
                return "BsonInt64";
            case BsonType.Double:
                return "BsonDouble";
            case BsonType.String:
                return "BsonString";
            case BsonType.DateTime:
                return "BsonDateTime";
            case BsonType.Document:
                return "BsonDocument";
            case BsonType.Array:
                return "BsonArray";
            case BsonType.Boolean:
                return "BsonBoolean";
            case BsonType.Null:
                return "BsonNull";
            case BsonType.RegularExpression:
                return "BsonRegularExpression";
            case BsonType.JavaScript:
                return "BsonJavaScript";
            case BsonType.Symbol:
                return "BsonSymbol";
            case BsonType.JavaScriptWithScope:
                return "BsonJavaScriptWithScope";
            case BsonType.ObjectId:
                return "BsonObjectId";
            case BsonType.Timestamp:
                return "BsonTimestamp";
            case BsonType.Decimal128:
                return "BsonDecimal128";
            case BsonType.EndOfDocument:
                return "BsonEndOfDocument";
            case BsonType.MaxKey:
                return "BsonMaxKey";
            case BsonType.MinKey:
                return "BsonMinKey";
            case BsonType.Undefined:
                return "BsonUndefined";
        }

        throw new ArgumentOutOfRangeException("内");
    }

    /// <summary>
    /// Two names differ from their enum members: Binary gives "BinaryData" and UuidStandard gives
    /// "Uuid". Any other subtype falls to "Unrecognized", which ParseBinarySubtype does not map
    /// back.
    /// </summary>
    public static string GetBinarySubtypeName(BsonBinarySubType a)
    {
        switch (a)
        {
            case BsonBinarySubType.Binary:
                return "BinaryData";
            case BsonBinarySubType.Function:
                return "Function";
            case BsonBinarySubType.OldBinary:
                return "OldBinary";
            case BsonBinarySubType.UuidLegacy:
                return "UuidLegacy";
            case BsonBinarySubType.UuidStandard:
                return "Uuid";
            case BsonBinarySubType.MD5:
                return "MD5";
            case BsonBinarySubType.UserDefined:
                return "UserDefined";
            case BsonBinarySubType.Encrypted:
                return "Encrypted";
            default:
                return "Unrecognized";
        }
    }

    /// <summary>
    /// Uses ordinal, case-sensitive string equality against the names from GetBinarySubtypeName, so
    /// "uuid" does not match "Uuid". Any name not found, including null and "Unrecognized", returns
    /// Binary. As a result, an unrecognized subtype turned into its name and back ends up as
    /// Binary.
    /// </summary>
    public static BsonBinarySubType ParseBinarySubtype(string a)
    {
        if (a == BsonNames.GetBinarySubtypeName(BsonBinarySubType.Binary))
        {
            return BsonBinarySubType.Binary;
        }

        if (a == BsonNames.GetBinarySubtypeName(BsonBinarySubType.Function))
        {
            return BsonBinarySubType.Function;
        }

        if (a == BsonNames.GetBinarySubtypeName(BsonBinarySubType.OldBinary))
        {
            return BsonBinarySubType.OldBinary;
        }

        if (a == BsonNames.GetBinarySubtypeName(BsonBinarySubType.UuidLegacy))
        {
            return BsonBinarySubType.UuidLegacy;
        }

        if (a == BsonNames.GetBinarySubtypeName(BsonBinarySubType.UuidStandard))
        {
            return BsonBinarySubType.UuidStandard;
        }

        if (a == BsonNames.GetBinarySubtypeName(BsonBinarySubType.MD5))
        {
            return BsonBinarySubType.MD5;
        }

        if (a == BsonNames.GetBinarySubtypeName(BsonBinarySubType.UserDefined))
        {
            return BsonBinarySubType.UserDefined;
        }

        if (a == BsonNames.GetBinarySubtypeName(BsonBinarySubType.Encrypted))
        {
            return BsonBinarySubType.Encrypted;
        }

        return BsonBinarySubType.Binary;
    }

    /// <summary>
    /// Returns the same list instance on every call, typed as a sequence, with the eight names in
    /// constructor order.
    /// </summary>
    public static IEnumerable<string> GetBinarySubtypeNames()
    {
        return BsonNames.subtypeNames;
    }
}
