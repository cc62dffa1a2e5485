/// <summary>
/// A number option built from a table string and 0.01, or copied from another instance.
/// </summary>
internal sealed class PoolingOptions2 : NumberOption
{
    internal PoolingOptions2() : base(EmbeddedStringTable.GetString(1324715050), 0.01)
    {
    }

    internal PoolingOptions2(PoolingOptions2 other) : base((NumberOption)other)
    {
    }
}
