/*
 * ApplicationException whose message always comes from one fixed embedded string-table entry.
 */
using System;

internal sealed class AppFailureException : System.ApplicationException
{
    public AppFailureException() : base(EmbeddedStringTable.GetString(1324663276))
    {
    }
}
