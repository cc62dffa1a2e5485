/*
 * Menu command that applies only to a node with an active trial ancestor whose product-ancestor
 * workbook is active and whose schema policy reports SupportsV3Extras.
 */
using System.Drawing;

sealed class RemovableItemCommand : MenuItem {
    public RemovableItemCommand() : base(EmbeddedStringTable.GetString(1324730128)) {
    }

    public override bool CanAccept(IDocumentNode node) {
        if (!NodeHelpers.HasActiveTrialAncestor(node)) {
            return false;
        }

        IWorkbook workbook = NodeHelpers.FindProductAncestor(node);
        return workbook != null && workbook.IsActive() && workbook.GetSchema().GetPolicy().SupportsV3Extras();
    }

    public override Image GetIcon() => IconCatalog.fwl();

    public override string GetDisplayName() => EmbeddedStringTable.GetString(1324730117);
}
