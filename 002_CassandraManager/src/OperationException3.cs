/*
 * Exception that carries only the caller's message, with no inner exception.
 */
using System;

internal sealed class OperationException3 : Exception
{
    public OperationException3(string message) : base(message)
    {
    }
}
