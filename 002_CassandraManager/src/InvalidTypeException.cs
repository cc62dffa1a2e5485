/*
 * Exception whose message names the runtime type of a non-null value.
 */
using System;

sealed class InvalidTypeException : System.ApplicationException {
    public InvalidTypeException(object value) : base(String.Format(EmbeddedStringTable.GetString(1324663209), value.GetType())) {}
}
