/// <summary>
/// Labelled image entry offered only for nodes that have a product ancestor, as
/// NodeHelpers.FindProductAncestor finds it.
/// </summary>
internal sealed class LinkedItem : LabelledImageBase
{
    internal LinkedItem()
        : base(EmbeddedStringTable.GetString(1324736063))
    {
    }

    public override bool CanAccept(IDocumentNode a)
    {
        return NodeHelpers.FindProductAncestor(a) != null;
    }
}
