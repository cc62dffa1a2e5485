/*
 * Abstract menu item that passes a fixed embedded name to its base. It shows the display name
 * supplied by the caller and always uses image 19 as its icon.
 */
using System.Drawing;

internal abstract class LabeledItem2 : MenuItem
{
    private readonly string displayName;

    protected LabeledItem2(string displayName) : base(EmbeddedStringTable.GetString(1324659574))
    {
        this.displayName = displayName;
    }

    public override string GetDisplayName()
    {
        return displayName;
    }

    public override Image GetIcon()
    {
        return Images.GetImage19();
    }
}
