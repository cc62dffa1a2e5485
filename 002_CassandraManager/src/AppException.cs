/// <summary>
/// Sealed exception type that only passes a message string to the base Exception.
/// </summary>
internal sealed class AppException : System.Exception
{
    public AppException(string message)
        : base(message)
    {
    }
}
