/*
 * Exception whose message is an embedded template filled with the table name.
 */
using System;

internal sealed class MissingTableException : Exception
{
    internal MissingTableException(string tableName) : base(string.Format(EmbeddedStringTable.GetString(1324716071), tableName))
    {
    }
}
