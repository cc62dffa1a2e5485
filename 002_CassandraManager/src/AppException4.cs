using System;

/// <summary>
/// Exception carrying only a caller-supplied message.
/// </summary>
public sealed class AppException4 : Exception
{
    public AppException4(string message)
        : base(message)
    {
    }
}
