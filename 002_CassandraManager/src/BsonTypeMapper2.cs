/*
 * Converts between the BsonKind enum, its name strings and the driver's MongoDB.Bson.BsonType, and
 * says which kinds can stand in for others. GetTypeName and ParseTypeName form a round trip over
 * enum names. FromBsonType is the only entry point from driver types. GetQueryableTypes and
 * IsConvertible are fixed tables with no shared state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BsonKind = ALRATO.Bson.BsonDataType;

internal sealed class BsonTypeMapper2
{
	public BsonTypeMapper2()
	{
	}
	/// <summary>
	/// Returns the enum member's own name for each of the 21 listed kinds. Any value outside the
	/// switch, such as an integer cast to BsonKind, throws ArgumentOutOfRangeException.
	/// </summary>
	public static string GetTypeName(BsonKind type)
	{
		switch (type)
		{
			case BsonKind.Double: return BsonKind.Double.ToString();
			case BsonKind.Decimal128: return BsonKind.Decimal128.ToString();
			case BsonKind.String: return BsonKind.String.ToString();
			case BsonKind.Document: return BsonKind.Document.ToString();
			case BsonKind.Array: return BsonKind.Array.ToString();
			case BsonKind.Binary: return BsonKind.Binary.ToString();
			case BsonKind.ObjectId: return BsonKind.ObjectId.ToString();
			case BsonKind.Boolean: return BsonKind.Boolean.ToString();
			case BsonKind.DateTime: return BsonKind.DateTime.ToString();
			case BsonKind.RegularExpression: return BsonKind.RegularExpression.ToString();
			case BsonKind.JavaScript: return BsonKind.JavaScript.ToString();
			case BsonKind.Symbol: return BsonKind.Symbol.ToString();
			case BsonKind.JavaScriptWithScope: return BsonKind.JavaScriptWithScope.ToString();
			case BsonKind.Int32: return BsonKind.Int32.ToString();
			case BsonKind.Timestamp: return BsonKind.Timestamp.ToString();
			case BsonKind.Int64: return BsonKind.Int64.ToString();
			case BsonKind.Null: return BsonKind.Null.ToString();
			case BsonKind.MinKey: return BsonKind.MinKey.ToString();
			case BsonKind.MaxKey: return BsonKind.MaxKey.ToString();
			case BsonKind.Unknown: return BsonKind.Unknown.ToString();
			case BsonKind.Undefined: return BsonKind.Undefined.ToString();
			default: throw new ArgumentOutOfRangeException(nameof(type), $"Not expected type value: {type}");
		}
	}

	/// <summary>
	/// Matching ignores case under the invariant culture, so "int32" and "INT32" both give Int32. A
	/// null name throws NullReferenceException at name.Equals. A string matching no kind throws
	/// ArgumentOutOfRangeException.
	/// </summary>
	public static BsonKind ParseTypeName(string name)
	{
		// Calls GetTypeName for each enum value in turn. An enum member with no case there makes
		// this loop throw when it is reached, before later members are checked.
		foreach (var type in Enum.GetValues(typeof(BsonKind)).Cast<BsonKind>())
		{
			if (name.Equals(GetTypeName(type), StringComparison.InvariantCultureIgnoreCase))
			{
				return type;
			}
		}

		throw new ArgumentOutOfRangeException(nameof(name), $"Type {name} is not defined");
	}

	/// <summary>
	/// Builds a new array of 16 kinds on every call. Null, MinKey, MaxKey, Unknown and Undefined
	/// are left out.
	/// </summary>
	public static IEnumerable<BsonKind> GetQueryableTypes()
	{
		return new[]
		{
			BsonKind.String,
			BsonKind.Int32,
			BsonKind.Int64,
			BsonKind.Double,
			BsonKind.Decimal128,
			BsonKind.DateTime,
			BsonKind.Timestamp,
			BsonKind.Document,
			BsonKind.Array,
			BsonKind.Binary,
			BsonKind.ObjectId,
			BsonKind.Boolean,
			BsonKind.RegularExpression,
			BsonKind.JavaScript,
			BsonKind.Symbol,
			BsonKind.JavaScriptWithScope
		};
	}

	/// <summary>
	/// EndOfDocument has no counterpart of its own and becomes Unknown. Any driver value not listed
	/// throws instead of being mapped.
	/// </summary>
	public static BsonKind FromBsonType(MongoDB.Bson.BsonType bsonType)
	{
		switch (bsonType)
		{
			case MongoDB.Bson.BsonType.Double: return BsonKind.Double;
			case MongoDB.Bson.BsonType.Decimal128: return BsonKind.Decimal128;
			case MongoDB.Bson.BsonType.String: return BsonKind.String;
			case MongoDB.Bson.BsonType.Document: return BsonKind.Document;
			case MongoDB.Bson.BsonType.Array: return BsonKind.Array;
			case MongoDB.Bson.BsonType.Binary: return BsonKind.Binary;
			case MongoDB.Bson.BsonType.ObjectId: return BsonKind.ObjectId;
			case MongoDB.Bson.BsonType.Boolean: return BsonKind.Boolean;
			case MongoDB.Bson.BsonType.DateTime: return BsonKind.DateTime;
			case MongoDB.Bson.BsonType.Null: return BsonKind.Null;
			case MongoDB.Bson.BsonType.RegularExpression: return BsonKind.RegularExpression;
			case MongoDB.Bson.BsonType.JavaScript:   return BsonKind.JavaScript;
			case MongoDB.Bson.BsonType.Symbol:   return BsonKind.Symbol;
			case MongoDB.Bson.BsonType.JavaScriptWithScope:   return BsonKind.JavaScriptWithScope;
			case MongoDB.Bson.BsonType.Int32:   return BsonKind.Int32;
			case MongoDB.Bson.BsonType.Timestamp:   return BsonKind.Timestamp;
			case MongoDB.Bson.BsonType.Int64:   return BsonKind.Int64;
			case MongoDB.Bson.BsonType.MinKey:   return BsonKind.MinKey;
			case MongoDB.Bson.BsonType.MaxKey:   return BsonKind.MaxKey;
			case MongoDB.Bson.BsonType.EndOfDocument:   return BsonKind.Unknown;
			case MongoDB.Bson.BsonType.Undefined:   return BsonKind.Undefined;
			default: throw new ArgumentOutOfRangeException(nameof(bsonType), $"Type {bsonType} is not supported.");
		}
	}

	/// <summary>
	/// Only Double, Int32 and Int64 as expected types can return true, and a kind is never reported
	/// convertible to itself. For example, IsConvertible(Int32, Double) is true, but
	/// IsConvertible(Double, Int32) and IsConvertible(Int32, Int32) are both false.
	/// </summary>
	public static bool IsConvertible(BsonKind expectedType, BsonKind actualType)
	{
		switch (expectedType)
		{
			case BsonKind.Double: return actualType == BsonKind.Decimal128;
			case BsonKind.Int32: return (actualType == BsonKind.Int64) || (actualType == BsonKind.Double) || (actualType == BsonKind.Decimal128);
			case BsonKind.Int64: return (actualType == BsonKind.Double) || (actualType == BsonKind.Decimal128);
			default: return false;
		}
	}
}
