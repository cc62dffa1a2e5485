/*
 * An exception with a plain message; CreateFromSource builds one from a NamedEntity's name and
 * container between string-table fragments.
 */
using System;

internal sealed class ErrorFactory : Exception
{
    public ErrorFactory(string message) : base(message)
    {
    }

    public static ErrorFactory CreateFromSource(NamedEntity source)
    {
        return new ErrorFactory($"{EmbeddedStringTable.GetString(1324675935)}{source.GetName()}{EmbeddedStringTable.GetString(1324676434)}{source.GetContainer()}{EmbeddedStringTable.GetString(1324673714)}");
    }
}
