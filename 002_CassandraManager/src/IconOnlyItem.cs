/// <summary>
/// Menu item with a fixed icon and display name. It does not override CanAccept, so which nodes it
/// accepts is left to MenuItem.
/// </summary>
internal sealed class IconOnlyItem : MenuItem
{
    public IconOnlyItem()
        : base(EmbeddedStringTable.GetString(1324659365))
    {
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override System.Drawing.Image GetIcon()
    {
        return Images.GetImage03();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324659347);
    }
}
