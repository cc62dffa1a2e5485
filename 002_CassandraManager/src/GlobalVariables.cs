/// <summary>
/// Wraps a single int; the parameterless form starts it at zero.
/// </summary>
internal sealed class SingleValueBase : SingleValueBase2<int>
{
    public SingleValueBase()
    {
        __nea702462c022a2a9a65cae6a(0);
    }

    public SingleValueBase(int value)
    {
        __nea702462c022a2a9a65cae6a(value);
    }
}

internal sealed class LabelledBase : NamedEntity
{
    public LabelledBase()
        : base(EmbeddedStringTable.GetString(1324679139))
    {
    }
}
