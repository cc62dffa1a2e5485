/*
 * Menu entry that accepts every document node and shows an image from Images, with a display name
 * from the embedded string table.
 */
using System.Drawing;

internal sealed class IconProvider : MenuItem
{
    public IconProvider() : base(EmbeddedStringTable.GetString(1324659309))
    {
    }

    public override bool CanAccept(IDocumentNode node)
    {
        return true;
    }

    public override Image GetIcon()
    {
        return Images.GetImage21();
    }

    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324657770);
    }
}
