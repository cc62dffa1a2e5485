/// <summary>
/// Menu item that accepts every node and is listed in menus.
/// </summary>
internal sealed class DefaultItem2 : MenuItem
{
    public DefaultItem2()
        : base(EmbeddedStringTable.GetString(1324671522))
    {
    }

    public override bool CanAccept(IDocumentNode a)
    {
        return true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override System.Drawing.Image GetIcon()
    {
        return Images.GetImage12();
    }

    /// <summary>
    /// Listed in menus, as every item is by default.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsCheckable()
    {
        return true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324659567);
    }
}
