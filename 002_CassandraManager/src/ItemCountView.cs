/*
 * A titled list view. Its label starts out showing the given title, and after each Process call it
 * is rewritten to show how many items the base list then holds.
 */
using System.Drawing;

internal sealed class ItemCountView : ItemListBase<IScriptEditor> {
    internal ItemCountView(string title) : base(EmbeddedStringTable.GetString(1324735514)) {
        SetLabel(EmbeddedStringTable.GetString(1324662344) + title + EmbeddedStringTable.GetString(1324735499));
    }

    public override void Process(IDocumentNode[] nodes) {
        base.Process(nodes);

        SetLabel(EmbeddedStringTable.GetString(1324735015) + Items().Length + EmbeddedStringTable.GetString(1324735990));
    }

    public override Image GetIcon() {
        return IconCatalog.GetListIcon();
    }

    public override ActionMode GetDisplayMode() {
        return ActionMode.Del;
    }
}
