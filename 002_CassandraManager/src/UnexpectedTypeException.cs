/*
 * Exception whose message names the runtime type of the given value, using a configured format
 * string. A null value makes GetType throw NullReferenceException.
 */
using System;

internal sealed class UnexpectedTypeException : ApplicationException
{
    public UnexpectedTypeException(object value)
        : base(string.Format(Config.NotSupportedObjectFormat, value.GetType().ToString()))
    {
    }
}
