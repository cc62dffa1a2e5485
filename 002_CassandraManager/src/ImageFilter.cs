/// <summary>
/// A menu item, captioned from the embedded string table, that accepts a node only when the node
/// has an active trial ancestor and its product-ancestor workbook is active with a policy
/// supporting V3 rendering.
/// </summary>
internal sealed class ImageFilter : MenuItem
{
    public ImageFilter() : base(EmbeddedStringTable.GetString(1324734809))
    {
    }

    /// <summary>
    /// Determines whether this item can handle the given node.
    /// </summary>
    /// <param name="node">The node.</param>
    public override bool CanAccept(IDocumentNode node)
    {
        if (!NodeHelpers.HasActiveTrialAncestor(node))
            return false;
        IWorkbook workbook = NodeHelpers.FindProductAncestor(node);
        return workbook != null && workbook.IsActive() && workbook.GetSchema().GetPolicy().SupportsV3Rendering();
    }

    public override System.Drawing.Image GetIcon() => IconCatalog.FilterIcon();

    public override string GetDisplayName() => EmbeddedStringTable.GetString(1324734791);
}
