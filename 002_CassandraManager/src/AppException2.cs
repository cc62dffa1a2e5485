using System;

/// <summary>
/// The application exception.
/// </summary>
internal sealed class AppException2 : Exception
{
    /// <summary>
    /// Initializes a new instance of the AppException2 class.
    /// </summary>
    /// <param name="message">The message.</param>
    public AppException2(string message) : base(message)
    {
    }
}
