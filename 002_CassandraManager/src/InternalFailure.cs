/*
 * Exception whose message is the caller's text placed between two fixed table strings.
 */
using System;


internal sealed class InternalFailure: Exception
{
	internal InternalFailure(string pMessage)
		: base(string.Concat(EmbeddedStringTable.GetString(1324717857), pMessage, EmbeddedStringTable.GetString(1324732820)))
	{
	}
}
