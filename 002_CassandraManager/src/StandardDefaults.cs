/// <summary>
/// A Defaults subclass with only a parameterless constructor and nothing added.
/// </summary>
internal sealed class StandardDefaults : Defaults
{
    public StandardDefaults()
    {
    }
}
