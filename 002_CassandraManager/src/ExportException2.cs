/*
 * Exception holding just a message, constructed only within this assembly.
 */
using System;

internal sealed class ExportException2 : Exception
{
    internal ExportException2(string message)
        : base(message)
    {
    }
}
