/*
 * Exception type that only passes a message to the base Exception.
 */
using System;

internal sealed class ValidationException3 : Exception
{
    public ValidationException3(string message) : base(message)
    {
    }
}
