/*
 * Public exception whose message wraps the caller's text between two fixed table strings.
 */
using System; 


public sealed class ServiceFailure : Exception
{
    public ServiceFailure(string pMessage)
        : base(EmbeddedStringTable.GetString(1324716889) + pMessage
                      + EmbeddedStringTable.GetString(1324716868))
    {
    }
}
