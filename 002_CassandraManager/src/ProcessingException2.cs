/*
 * Exception carrying a message and optionally an inner cause, with both constructors forwarding
 * straight to the Exception base.
 */
using System;

internal sealed class ProcessingException2 : Exception
{
    public ProcessingException2(string message, Exception innerException) : base(message, innerException)
    {
    }

    public ProcessingException2(string message) : base(message)
    {
    }
}
