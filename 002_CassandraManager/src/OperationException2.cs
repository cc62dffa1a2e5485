/*
 * Exception with a message and, through the second constructor, a wrapped cause; both constructors
 * forward to Exception.
 */
using System;

internal sealed class OperationException2 : Exception
{
    public OperationException2(string message) : base(message)
    {
    }

    public OperationException2(string message, Exception innerException) : base(message, innerException)
    {
    }
}
