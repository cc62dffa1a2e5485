/// <summary>
/// Holds a document controller and config; both are required and checked at construction.
/// </summary>
internal sealed class BoundHandler : IItemSink
{
    public BoundHandler(IDocumentController documentController, AppConfig config) 
    {
        // Rejecting nulls here means later members can use these fields without checks.
        if (documentController==null)
            throw new System.ArgumentNullException(nameof(documentController));
        if (config==null)
            throw new System.ArgumentNullException(nameof(config));
        this.documentController = documentController;
        this.config = config;
    }
    // Drops the editor hosts that the item lists, or the clicked node when it lists none.
    public void Accept(IDocumentNode node, MenuItem item)
    {
        foreach (IEditorHost target in ItemTargets.Of<IEditorHost>(node, item))
            documentController.SetBindingVisible(target, true);
    }
    private readonly IDocumentController documentController;
    private readonly AppConfig config;
}
