using System;

/// <summary>
/// A kind value that the reading code has no case for; the message names the value and what it
/// was read for.
/// </summary>
internal sealed class UnknownKindException : Exception
{
	internal UnknownKindException(string value, string context)
		: base(context + ": " + value)
	{
	}
}
