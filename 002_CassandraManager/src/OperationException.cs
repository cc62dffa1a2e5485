/*
 * Exception that carries only a message, passed to the base Exception.
 */
using System;

internal sealed class OperationException : Exception
{
    public OperationException(string message) : base(message)
    {
    }
}
