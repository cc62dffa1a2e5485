/// <summary>
/// Menu sink built with a non-null controller and configuration; its Accept closes the product
/// ancestor of a node after a confirmation prompt.
/// </summary>
internal sealed class WorkspaceContext : IItemSink
{
    private readonly IDocumentController controller;

    private readonly AppConfig config;

    public WorkspaceContext(IDocumentController controller, AppConfig config) {
        if (controller == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324704711));
        }
        if (config == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324704688));
        }
        this.controller = controller;
        this.config = config;
    }

    // Removes the connection that holds the node, once the user confirms.
    public void Accept(IDocumentNode node, MenuItem item) {
        IWorkbook workbook = NodeHelpers.FindProductAncestor(node);
        // The && short-circuits, so no prompt is shown when the node has no product ancestor. The
        // prompt text is the item's display name followed by a question mark.
        if (workbook != null && config.Resolve<IKeyedLookup>().Confirm(item.GetDisplayName() + "?")) {
            controller.CloseNode(workbook);
        }
    }
}
