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
    private readonly IDocumentController documentController;
    private readonly AppConfig config;
}
