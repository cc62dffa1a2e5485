/*
 * Exception whose message always comes from one fixed string table entry.
 */
using System;

internal sealed class PageException : Exception
{
    public PageException() : base(EmbeddedStringTable.GetString(1324675983))
    {

    }
}
