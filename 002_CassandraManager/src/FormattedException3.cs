using System;

/// <summary>
/// Wraps the detail between two fixed text parts to form the message.
/// </summary>
internal sealed class FormattedException3 : Exception
{
    internal FormattedException3(string detail)
        : base(EmbeddedStringTable.GetString(1324717448) + detail + EmbeddedStringTable.GetString(1324732820))
    {
    }
}
