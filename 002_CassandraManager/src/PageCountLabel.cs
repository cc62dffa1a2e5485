/*
 * Shows a list item whose label first names a host. After Process hands it nodes, the label
 * reports how many items the base list then holds. It uses the node icon and the Del display mode.
 */
using System.Drawing;

internal sealed class PageCountLabel : ItemListBase<IGridRecord>
{
    internal PageCountLabel(string host) : base(EmbeddedStringTable.GetString(1324735253))
    {
        SetLabel(EmbeddedStringTable.GetString(1324662344) + host + EmbeddedStringTable.GetString(1324735237));
    }

    public override void Process(IDocumentNode[] nodes)
    {
        base.Process(nodes);
        SetLabel(EmbeddedStringTable.GetString(1324735015) + Items().Length + EmbeddedStringTable.GetString(1324735731));
    }

    public override Image GetIcon()
    {
        return IconCatalog.GetNodeIcon();
    }

    public override ActionMode GetDisplayMode()
    {
        return ActionMode.Del;
    }
}
