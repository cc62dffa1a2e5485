/// <summary>
/// Exception whose message is always the same embedded-table string.
/// </summary>
internal sealed class InvalidStateException : System.Exception
{
	public InvalidStateException()
		: base(EmbeddedStringTable.GetString(1324657445))
	{
	}
}
