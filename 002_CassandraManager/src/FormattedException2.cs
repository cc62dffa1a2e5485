/// <summary>
/// Exception whose message is a fixed format string with the value inserted by string.Format.
/// </summary>
internal sealed class FormattedException2 : System.Exception
{
    internal FormattedException2(string value) : base(string.Format(EmbeddedStringTable.GetString(1324716918), value))
    {
    }
}
