using Cassandra;

using System;

/// <summary>
/// Failed request exception.
/// </summary>
internal sealed class ScriptException : Exception
{
	#region Constructors and Destructors

	/// <summary>
	/// Initializes a new instance of the <see cref="ScriptException"/> class.
	/// </summary>
	/// <param name="message">The message.</param>
	internal ScriptException(string message)
		: base(message)
	{
	}

	/// <summary>
	/// The message is followed by the position of the token that failed, as SyntaxException does.
	/// </summary>
	internal ScriptException(string message, FormatArgument span)
		: this($"{message}{EmbeddedStringTable.GetString(1324721425)}{span}")
	{
	}
	#endregion
}
