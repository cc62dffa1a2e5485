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
	#endregion
}
