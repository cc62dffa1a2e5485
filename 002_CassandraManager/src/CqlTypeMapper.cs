/*
 * Translates Cassandra driver column metadata into CqlType values, turns CqlType values into
 * display names, and decides which value types pair with which editor types. A column is first
 * checked for geometry and vector types by its CLR type and custom type name. Everything else
 * falls through to the one-to-one switch on the type code. Unknown type codes and unlisted value
 * types throw ArgumentOutOfRangeException, while ToTypeName returns an empty string instead.
 */
using System;
using Cassandra;

/// <summary>
/// Helper methods for working with CQL column types
/// </summary>
internal static class CqlTypeMapper
{
    /// <summary>
    /// Parse the C* column type code into a CqlType
    /// </summary>
    public static CqlType ToDataType(ColumnTypeCode typeCode)
    {
        // One-to-one mapping: a code alone never yields Point, LineString, Polygon or Vector,
        // because those arrive as Custom and need the column overload.
        switch (typeCode)
        {
            case ColumnTypeCode.Ascii:
                return CqlType.Ascii;
            case ColumnTypeCode.Bigint:
                return CqlType.Bigint;
            case ColumnTypeCode.Blob:
                return CqlType.Blob;
            case ColumnTypeCode.Boolean:
                return CqlType.Boolean;
            case ColumnTypeCode.Counter:
                return CqlType.Counter;
            case ColumnTypeCode.Decimal:
                return CqlType.Decimal;
            case ColumnTypeCode.Double:
                return CqlType.Double;
            case ColumnTypeCode.Float:
                return CqlType.Float;
            case ColumnTypeCode.Int:
                return CqlType.Int;
            case ColumnTypeCode.Text:
                return CqlType.Text;
            case ColumnTypeCode.Timestamp:
                return CqlType.Timestamp;
            case ColumnTypeCode.Uuid:
                return CqlType.Uuid;
            case ColumnTypeCode.Varchar:
                return CqlType.Varchar;
            case ColumnTypeCode.Varint:
                return CqlType.Varint;
            case ColumnTypeCode.Timeuuid:
                return CqlType.Timeuuid;
            case ColumnTypeCode.Inet:
                return CqlType.Inet;
            case ColumnTypeCode.List:
                return CqlType.List;
            case ColumnTypeCode.Map:
                return CqlType.Map;
            case ColumnTypeCode.Set:
                return CqlType.Set;
            case ColumnTypeCode.Udt:
                return CqlType.UserType;
            case ColumnTypeCode.Tuple:
                return CqlType.Tuple;
            case ColumnTypeCode.SmallInt:
                return CqlType.Smallint;
            case ColumnTypeCode.TinyInt:
                return CqlType.Tinyint;
            case ColumnTypeCode.Date:
                return CqlType.Date;
            case ColumnTypeCode.Time:
                return CqlType.Time;
            // Custom stays Custom here; only ToDataType(CqlColumn) refines it.
            case ColumnTypeCode.Custom:
                return CqlType.Custom;
            case ColumnTypeCode.Duration:
                return CqlType.Duration;
            default:
                // Any ColumnTypeCode not listed above, including integers cast to the enum outside
                // its members, ends here and throws.
                throw new ArgumentOutOfRangeException("Invalid ColumnTypeCode value");
        }
    }

    /// <summary>
    /// Parse the Cassandra column data type from CqlColumn
    /// </summary>
    public static CqlType ToDataType(CqlColumn column)
    {
        // Only Custom columns need extra inspection; the geometry types are matched on the
        // column's CLR Type, not on a type name.
        if (column.TypeCode == ColumnTypeCode.Custom)
        {
            if (column.Type == typeof(Cassandra.Geometry.Point))
            {
                return CqlType.Point;
            }

            if (column.Type == typeof(Cassandra.Geometry.LineString))
            {
                return CqlType.LineString;
            }

            if (column.Type == typeof(Cassandra.Geometry.Polygon))
            {
                return CqlType.Polygon;
            }

            // The as cast yields null when TypeInfo is not a CustomColumnInfo, and such a column
            // falls through to Custom.
            var customInfo = column.TypeInfo as CustomColumnInfo;

            // Any custom type name that starts with this prefix, such as
            // org.apache.cassandra.db.marshal.VectorType(...) with any contents in the
            // parentheses, maps to Vector; what follows the prefix is not inspected.
            if (customInfo != null && customInfo.CustomTypeName.StartsWith("org.apache.cassandra.db.marshal.VectorType("))
            {
                return CqlType.Vector;
            }

            // Custom columns that match none of the checks keep the generic Custom type.
            return CqlType.Custom;
        }
        return ToDataType(column.TypeCode);
    }

    /// <summary>
    /// Display string for the data type
    /// </summary>
    /// <param name="cqlColumnType">Data type</param>
    /// <returns>Display value</returns>
    public static string ToTypeName(CqlType cqlColumnType)
    {
        // Each name is the enum member name itself, so CqlType.UserType gives "UserType".
        switch (cqlColumnType)
        {
            case CqlType.Ascii:
                return "Ascii";
            case CqlType.Bigint:
                return "Bigint";
            case CqlType.Blob:
                return "Blob";
            case CqlType.Boolean:
                return "Boolean";
            case CqlType.Counter:
                return "Counter";
            case CqlType.Decimal:
                return "Decimal";
            case CqlType.Double:
                return "Double";
            case CqlType.Float:
                return "Float";
            case CqlType.Int:
                return "Int";
            case CqlType.Text:
                return "Text";
            case CqlType.Timestamp:
                return "Timestamp";
            case CqlType.Uuid:
                return "Uuid";
            case CqlType.Varchar:
                return "Varchar";
            case CqlType.Varint:
                return "Varint";
            case CqlType.Timeuuid:
                return "Timeuuid";
            case CqlType.Inet:
                return "Inet";
            case CqlType.List:
                return "List";
            case CqlType.Map:
                return "Map";
            case CqlType.Set:
                return "Set";
            case CqlType.UserType:
                return "UserType";
            case CqlType.Tuple:
                return "Tuple";
            case CqlType.Smallint:
                return "Smallint";
            case CqlType.Tinyint:
                return "Tinyint";
            case CqlType.Date:
                return "Date";
            case CqlType.Time:
                return "Time";
            case CqlType.Custom:
                return "Custom";
            case CqlType.Duration:
                return "Duration";
            case CqlType.Point:
                return "Point";
            case CqlType.LineString:
                return "LineString";
            case CqlType.Polygon:
                return "Polygon";
            case CqlType.Vector:
                return "Vector";
            default:
                // Unlisted values give an empty string rather than an exception, unlike the other
                // methods in this class.
                return string.Empty;
        }
    }

    /// <summary>
    /// The answer is chosen by the value type first and then the editor type, and it is one-way:
    /// IsCompatible(Int, Double) is true because a Double value accepts an Int editor, while
    /// IsCompatible(Double, Int) is false because an Int value accepts only integer editors.
    /// </summary>
    public static bool IsCompatible(CqlType editorCqlType, CqlType valueCqlType)
    {
        // Identical types always match, so the cases below list only the extra editor types each
        // value type accepts; a Blob value with a Blob editor returns true here before reaching
        // the false group.
        if (editorCqlType == valueCqlType)
            return true;

        switch (valueCqlType)
        {
            // String value types match every editor type, including Blob or Map.
            case CqlType.Ascii:
            case CqlType.Text:
            case CqlType.Varchar:
                return true;
            // Besides Timestamp itself, a Timestamp value accepts only Bigint and Int editors.
            case CqlType.Timestamp:
                if (editorCqlType == CqlType.Bigint || editorCqlType == CqlType.Int)
                {
                    return true;
                }
                return false;
            case CqlType.Bigint:
            case CqlType.Counter:
            case CqlType.Int:
            case CqlType.Varint:
            case CqlType.Smallint:
            case CqlType.Tinyint:
                // All six integer value types accept any of the six integer editor types, so a
                // Tinyint value with a Bigint editor is true, but a floating-point editor is not
                // accepted.
                switch (editorCqlType)
                {
                    case CqlType.Bigint:
                    case CqlType.Counter:
                    case CqlType.Int:
                    case CqlType.Varint:
                    case CqlType.Smallint:
                    case CqlType.Tinyint:
                        return true;
                    default:
                        return false;
                }
            // Decimal, Double and Float values accept the integer editors and all three floating
            // editors, so a Double value with a Float editor is true.
            case CqlType.Decimal:
            case CqlType.Double:
            case CqlType.Float:
                switch (editorCqlType)
                {
                    case CqlType.Int:
                    case CqlType.Bigint:
                    case CqlType.Counter:
                    case CqlType.Decimal:
                    case CqlType.Double:
                    case CqlType.Float:
                    case CqlType.Varint:
                    case CqlType.Smallint:
                    case CqlType.Tinyint:
                        return true;
                    default:
                        return false;
                }

            // Date and Time values accept Bigint, Int and Timestamp editors; a Date value with a
            // Time editor is false.
            case CqlType.Date:
            case CqlType.Time:
                switch (editorCqlType)
                {
                    case CqlType.Bigint:
                    case CqlType.Int:
                    case CqlType.Timestamp:
                        return true;
                    default:
                        return false;
                }

            // Uuid and Timeuuid are interchangeable in either direction.
            case CqlType.Uuid:
            case CqlType.Timeuuid:
                if (editorCqlType == CqlType.Uuid || editorCqlType == CqlType.Timeuuid)
                {
                    return true;
                }
                return false;

            // These value types match only an identical editor type, which the first check already
            // handled.
            case CqlType.Blob:
            case CqlType.Boolean:
            case CqlType.List:
            case CqlType.Map:
            case CqlType.Set:
            case CqlType.UserType:
            case CqlType.Tuple:
            case CqlType.Custom:
            case CqlType.Duration:
            case CqlType.Point:
            case CqlType.LineString:
            case CqlType.Polygon:
            case CqlType.Vector:
                return false;

            default:
                // Any CqlType value not named in the cases above throws.
                throw new ArgumentOutOfRangeException("valueCqlType");
        }
    }
}
