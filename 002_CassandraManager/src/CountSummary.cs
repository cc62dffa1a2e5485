/// <summary>
/// Item list over query providers whose label is first built around the given name. After each
/// Process, the label is rebuilt from the item count, so it reflects the items collected in that
/// pass; the display mode is ActionMode.Del.
/// </summary>
internal sealed class CountSummary : ItemListBase<IQueryProvider>
{
    internal CountSummary(string name) : base(EmbeddedStringTable.GetString(1324735795))
    {
        SetLabel(EmbeddedStringTable.GetString(1324662344) + name + EmbeddedStringTable.GetString(1324735776));
    }

    public override void Process(IDocumentNode[] nodes)
    {
        base.Process(nodes);
        SetLabel(EmbeddedStringTable.GetString(1324735015) + Items().Length + EmbeddedStringTable.GetString(1324735770));
    }

    public override System.Drawing.Image GetIcon()
    {
        return IconCatalog.fyh();
    }

    public override ActionMode GetDisplayMode()
    {
        return ActionMode.Del;
    }
}
