internal sealed class MessageLengthException : System.Exception
{
    public MessageLengthException(string message) : base(message)
    {
    }

    /// <summary>
    /// The value that failed to parse as the named type; long values are cut by Truncate.
    /// </summary>
    public MessageLengthException(string value, string typeName) : base(typeName + ": " + Truncate(value))
    {
    }

    public MessageLengthException(string value, string typeName, string detail) : base(typeName + ": " + Truncate(value) + " " + detail)
    {
    }

    public MessageLengthException(string value, string typeName, System.Exception inner) : base(typeName + ": " + Truncate(value), inner)
    {
    }

    /// <summary>
    /// Returns null or strings under 20 characters unchanged; longer text is cut to its first 20
    /// characters.
    /// </summary>
    private static string Truncate(string text)
    {
        if(text==null || text.Length<20)
            return text;
        return text.Substring(0,20);
    }

}
