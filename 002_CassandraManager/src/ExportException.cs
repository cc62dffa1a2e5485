/*
 * Exception that passes a message and an optional inner exception straight to Exception.
 */
using System;

internal sealed class ExportException : Exception
{
	public ExportException(string message, Exception innerException = null)
		: base(message, innerException)
	{
	}
}
