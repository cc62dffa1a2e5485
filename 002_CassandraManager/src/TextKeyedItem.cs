/// <summary>
/// Keyed menu item whose caption comes from a fixed string table entry.
/// </summary>
internal sealed class TextKeyedItem : KeyedItem
{
    internal TextKeyedItem()
        : base(EmbeddedStringTable.GetString(1324704345))
    {
    }
}
