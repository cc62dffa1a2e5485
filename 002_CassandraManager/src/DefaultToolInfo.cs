/*
 * A menu item that accepts every document node, has no icon, is never checkable, and takes both
 * its constructor label and its display name from the embedded string table.
 */
using System.Drawing;

internal sealed class DefaultToolInfo : MenuItem
{
    public DefaultToolInfo()
        : base(EmbeddedStringTable.GetString(1324658822))
    {
    }

    public override bool CanAccept(IDocumentNode node)
    {
        return true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override Image GetIcon()
    {
        return null;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324658810);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsCheckable()
    {
        return false;
    }
}
