/// <summary>
/// SingleValueBase stores an int through Assign and starts at zero by default; LabelledBase is a
/// NamedEntity with one fixed embedded name.
/// </summary>
internal sealed class SingleValueBase : SingleValueBase2<int>
{
    public SingleValueBase()
    {
        Assign(0);
    }

    public SingleValueBase(int value)
    {
        Assign(value);
    }
}

internal sealed class LabelledBase : NamedEntity
{
    public LabelledBase()
        : base(EmbeddedStringTable.GetString(1324679139))
    {
    }
}
