/*
 * List action whose label first names its source and, after Process, shows how many items the base
 * processing collected.
 */
using System.Drawing;

sealed class ResultCountNotice : ItemListBase<IDocumentModel> {
    internal ResultCountNotice(string name) 
        : base(EmbeddedStringTable.GetString(1324735481)) {
        SetLabel(EmbeddedStringTable.GetString(1324662344) + name + EmbeddedStringTable.GetString(1324735466));
    }

    public override void Process(IDocumentNode[] nodes) {
        base.Process(nodes);
        // Runs after base.Process, so Items() already holds the new result when the count is read.
        SetLabel($"{EmbeddedStringTable.GetString(1324735015)}{Items().Length}{EmbeddedStringTable.GetString(1324735453)}");
    }

    public override Image GetIcon() => IconCatalog.fxh();

    public override ActionMode GetDisplayMode() => ActionMode.Del;
}
