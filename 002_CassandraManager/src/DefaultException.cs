/// <summary>
/// Exception whose message is always one fixed string from the table.
/// </summary>
internal sealed class DefaultException : System.Exception
{
    public DefaultException() : base(EmbeddedStringTable.GetString(1324676028))
    {
    }
}
