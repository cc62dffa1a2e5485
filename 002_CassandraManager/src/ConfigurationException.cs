/*
 * Exception that carries only a message, passed to the base Exception.
 */
using System;

internal class ConfigurationException : Exception
{
    internal ConfigurationException(string exception) : base(exception)
    {
    }
}
