using System;

/// <summary>
/// Exception for validation failures; it can only be created inside the assembly.
/// </summary>
internal sealed class ValidationException2 : Exception
{
    internal ValidationException2(string message) : base(message)
    {
    }
}
