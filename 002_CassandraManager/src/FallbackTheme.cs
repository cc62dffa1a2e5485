using System.Drawing;

/// <summary>
/// Menu entry that accepts every node, is never visible, and has no icon.
/// </summary>
internal sealed class FallbackTheme : MenuItem
{
    public FallbackTheme() : base(EmbeddedStringTable.GetString(1324659392))
    {
    }

    public override bool CanAccept(IDocumentNode node)
    {
        return true;
    }

    public override bool IsCheckable()
    {
        return false;
    }

    public override Image GetIcon()
    {
        return null;
    }

    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324659377);
    }
}
