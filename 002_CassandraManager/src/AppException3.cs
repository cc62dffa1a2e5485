/*
 * An exception type that carries only a message string.
 */
using System;

internal sealed class AppException3 : Exception
{
	internal AppException3(string message)
		: base(message)
	{
	}
}
