/// <summary>
/// ApplicationException whose message formats the given value into a string from
/// EmbeddedStringTable.
/// </summary>
internal sealed class UnknownValueException : System.ApplicationException
{
    public UnknownValueException(string value) : base(
            string.Format(EmbeddedStringTable.GetString(1324663108), value))
    {
    }
}
