/*
 * Lists the BSON value kinds as a plain enum whose members number from zero in declaration order.
 */
namespace ALRATO.Bson
{
    internal enum BsonDataType
    {
        /// <summary>
        /// Unknown is member zero, so a default or unset BsonDataType reads as Unknown.
        /// </summary>
        Unknown,
        Double,
        Decimal128,
        String,
        Document,
        Array,
        Binary,
        ObjectId,
        Boolean,
        DateTime,
        RegularExpression,
        JavaScript,
        Symbol,
        JavaScriptWithScope,
        Int32,
        Timestamp,
        Int64,
        Null,
        MinKey,
        MaxKey,
        Undefined
    }
}
