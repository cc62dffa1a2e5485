internal sealed class MessageLengthException : System.Exception
{
    public MessageLengthException(string message) : base(message)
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
