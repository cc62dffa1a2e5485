/// <summary>
/// A NamedEntity whose name is one fixed embedded string.
/// </summary>
internal sealed class PlaceholderItem : NamedEntity
{
    public PlaceholderItem() : base(EmbeddedStringTable.GetString(1324731062))
    {
    }
}
