/// <summary>
/// Menu item that accepts every node and reports itself as the default item.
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
    /// Marked as the default so hosts can treat it as the preferred action for a node.
    /// </summary>
    [System.Runtime.CompilerServices.SpecialName]
    public override bool IsDefault()
    {
        return true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324659567);
    }
}
