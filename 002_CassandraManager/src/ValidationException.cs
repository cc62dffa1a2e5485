using System;

/// <summary>
/// A licence text that is malformed or fails its checks; LicenseStore turns it into the stored licence.
/// </summary>
internal sealed class ValidationException : Exception
{
}
