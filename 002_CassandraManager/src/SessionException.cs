/// <summary>
/// An exception that carries only a message, passed straight to System.Exception.
/// </summary>
internal sealed class SessionException : System.Exception
{
    public SessionException(string message) : base(message)
    {
    }
}
