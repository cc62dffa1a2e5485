/// <summary>
/// Menu item that accepts any node. It shows a fixed icon and a display name from
/// EmbeddedStringTable, and gives the base constructor a separate string.
/// </summary>
internal sealed class GenericItem : MenuItem
{
    public GenericItem()
        : base(EmbeddedStringTable.GetString(1324662107))
    {
    }

    public override bool CanAccept(IDocumentNode a)
    {
        return true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override System.Drawing.Image GetIcon()
    {
        return Images.GetImage01();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324662087);
    }
}
