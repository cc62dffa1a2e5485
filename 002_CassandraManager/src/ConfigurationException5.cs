/*
 * An exception whose message wraps the given text between two string-table fragments.
 */
using System;

internal sealed class ConfigurationException5 : Exception
{
    internal ConfigurationException5(string message) : base(string.Concat(EmbeddedStringTable.GetString(1324732868), message, EmbeddedStringTable.GetString(1324732820)))
    {
    }
}
