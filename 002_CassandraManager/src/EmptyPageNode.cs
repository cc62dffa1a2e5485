using System.Drawing;

/// <summary>
/// Placeholder menu entry. It accepts every node, has no icon and is never visible.
/// </summary>
internal sealed class EmptyPageNode : MenuItem
{
    public EmptyPageNode() : base(EmbeddedStringTable.GetString(1324659626))
    {
    }

    public override bool CanAccept(IDocumentNode node)
    {
        return true;
    }

    public override Image GetIcon()
    {
        return null;
    }

    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324659606);
    }

    public override bool IsCheckable()
    {
        return false;
    }
}
