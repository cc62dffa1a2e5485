/*
 * Exception carrying a message and optionally an inner exception, with no state of its own.
 */
using System;

public sealed class CacheException : Exception
{
    public CacheException(string message) : base(message)
    {
    }

    public CacheException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
