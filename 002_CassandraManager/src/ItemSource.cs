/// <summary>
/// First member of an ItemPair.
/// </summary>
internal sealed class ItemSource
{
}
