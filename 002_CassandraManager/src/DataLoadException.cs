using System;

/// <summary>
/// The message is fixed; callers cannot pass their own.
/// </summary>
internal sealed class DataLoadException : Exception
{
	public DataLoadException()
		: base("Cancelled by user.")
	{
	}
}
