using System.Drawing;
using System.Runtime.CompilerServices;

/// <summary>
/// Menu item that accepts every node and is never shown.
/// </summary>
internal sealed class DefaultItem3 : MenuItem
{
    public DefaultItem3()
        : base(EmbeddedStringTable.GetString(1324659709))
    {
    }

    public override bool CanAccept(IDocumentNode node)
    {
        return true;
    }

    [SpecialName]
    public override Image GetIcon()
    {
        return Images.GetImage09();
    }

    [SpecialName]
    public override bool IsCheckable()
    {
        return false;
    }

    [SpecialName]
    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324659666);
    }
}
