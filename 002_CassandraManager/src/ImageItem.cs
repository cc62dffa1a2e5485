/// <summary>
/// Menu entry with an image icon, offered only for nodes where NodeHelpers.HasActiveTrialAncestor
/// returns true; its name and display text come from the embedded string table.
/// </summary>
internal sealed class ImageItem : MenuItem {
    public override bool CanAccept(IDocumentNode node) {
        return NodeHelpers.HasActiveTrialAncestor(node);
    }

    public override System.Drawing.Image GetIcon() {
        return IconCatalog.ImageIcon();
    }

    public override string GetDisplayName() {
        return EmbeddedStringTable.GetString(1324734528);
    }

    public ImageItem()
      : base(EmbeddedStringTable.GetString(1324734547)) {
    }
}
