/// <summary>
/// An IntegerSetting2 subclass with only a parameterless constructor and no added members.
/// </summary>
internal sealed class DefaultIntegerSetting : IntegerSetting2
{
    public DefaultIntegerSetting()
    {
    }
}
