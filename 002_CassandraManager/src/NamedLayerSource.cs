/*
 * Menu group under a fixed label whose items are a connection icon and a text item, both built
 * from the source string; its display name is the given name plus a fixed suffix.
 */
using System.Drawing;

public sealed class NamedLayerSource : LabeledGroup
{
    private readonly string displayName;
    private readonly string source;

    public NamedLayerSource(string source, string name)
        : base(EmbeddedStringTable.GetString(1324658737), new ItemList2(new MenuItem[] { new ConnectionIcon(source), new TextValueItem(source) }))
    {
        this.source = source;
        displayName = name + EmbeddedStringTable.GetString(1324736256);
    }

    public override string GetDisplayName()
    {
        return displayName;
    }

    public string GetSource()
    {
        return source;
    }

    public override Image GetIcon()
    {
        return IconCatalog.GetLayerIcon();
    }
}
