/*
 * Defines two exception types. SyntaxException builds its messages from table strings joined with
 * a token's name, the token's container or a FormatArgument span.
 */
using System;

internal sealed class ProcessingException : Exception
{
    internal ProcessingException(string message)
    : base(message)
    {
    }
}

public sealed class SyntaxException : Exception
{
    internal SyntaxException(string message)
    : base(message)
    {
    }

    /// <summary>
    /// Appends the span to the message and passes the result to the one-argument constructor.
    /// </summary>
    internal SyntaxException(string message, FormatArgument span)
    : this($"{message}{EmbeddedStringTable.GetString(1324721425)}{span}")
    {
    }

    internal static SyntaxException ForToken(NamedEntity entity)
    {
        return new SyntaxException
        (
            $"{EmbeddedStringTable.GetString(1324675935)}{entity.GetName()}" +
            $"{EmbeddedStringTable.GetString(1324676434)}{entity.GetContainer()}" +
            EmbeddedStringTable.GetString(1324673714)
        );
    }

    /// <summary>
    /// Same message as the one-argument ForToken, with the detail text inserted before the closing
    /// string.
    /// </summary>
    internal static SyntaxException ForToken(NamedEntity entity, string detail)
    {
        return new SyntaxException
        (
            $"{EmbeddedStringTable.GetString(1324675935)}{entity.GetName()}" +
            $"{EmbeddedStringTable.GetString(1324676434)}{entity.GetContainer()}" +
            $"{EmbeddedStringTable.GetString(1324721461)}{detail}" +
            EmbeddedStringTable.GetString(1324721471)
        );
    }

    internal static SyntaxException ForSpan(string text, FormatArgument span)
    {
        return new SyntaxException
        (
            $"{EmbeddedStringTable.GetString(1324673351)}{text}" +
            $"{EmbeddedStringTable.GetString(1324721425)}{span}" +
            EmbeddedStringTable.GetString(1324675570)
        );
    }

    /// <summary>
    /// The span points just past the token. A name of length 4 at offset 20, column 5 gives offset
    /// 24 and column 9, on the same line.
    /// </summary>
    internal static SyntaxException ForTokenSpan(string text, NamedEntity entity)
    {
        var span = new FormatArgument
        (
            entity.GetContainer().GetOffset() + entity.GetName().Length,
            entity.GetContainer().GetLine(),
            entity.GetContainer().GetColumn() + entity.GetName().Length
        );

        return new SyntaxException
        (
            $"{EmbeddedStringTable.GetString(1324673351)}{text}" +
            $"{EmbeddedStringTable.GetString(1324721425)}{span}" +
            EmbeddedStringTable.GetString(1324675570)
        );
    }
}
