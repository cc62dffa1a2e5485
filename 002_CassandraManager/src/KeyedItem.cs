/// <summary>
/// Abstract menu item whose subclasses all share one base string and one icon and accept any node.
/// Each subclass differs only in the display name passed to the constructor.
/// </summary>
internal abstract class KeyedItem : MenuItem
{
    private readonly string displayName;

    protected KeyedItem(string displayName)
        : base(EmbeddedStringTable.GetString(1324659329))
    {
        this.displayName = displayName;
    }

    public override bool CanAccept(IDocumentNode a)
    {
        return true;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override System.Drawing.Image GetIcon()
    {
        return Images.GetImage18();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayName()
    {
        return displayName;
    }
}
