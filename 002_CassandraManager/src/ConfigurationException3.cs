/// <summary>
/// Exception that carries the caller's message unchanged.
/// </summary>
internal sealed class ConfigurationException3 : System.Exception
{
    internal ConfigurationException3(string message) : base(message)
    {
    }
}
