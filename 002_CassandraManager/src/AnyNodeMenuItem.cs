/*
 * A menu item that accepts every document node, has no icon and cannot be checked; both its
 * caption and its display name are read from the embedded string table.
 */
using System.Drawing;

internal sealed class AnyNodeMenuItem : MenuItem
{
    public AnyNodeMenuItem() : base(EmbeddedStringTable.GetString(1324659658))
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
        return EmbeddedStringTable.GetString(1324659639);
    }

    public override bool IsCheckable()
    {
        return false;
    }
}
