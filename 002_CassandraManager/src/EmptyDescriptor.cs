/// <summary>
/// Named entity whose name is one fixed text read from the embedded string table.
/// </summary>
internal sealed class EmptyDescriptor : NamedEntity
{
    public EmptyDescriptor() : base(EmbeddedStringTable.GetString(1324730987))
    {
    }
}
