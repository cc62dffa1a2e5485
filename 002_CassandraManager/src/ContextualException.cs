/*
 * Exception whose message formats a context with the inner exception's message, so the inner
 * exception must be non-null.
 */
using System;

internal sealed class ContextualException : Exception
{
    internal ContextualException(string context, Exception innerException): base(string.Format(EmbeddedStringTable.GetString(1324667419), context, innerException.Message), innerException)
    {
    }
}
