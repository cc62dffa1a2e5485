/// <summary>
/// Holds configuration for import work; config must not be null.
/// </summary>
internal sealed class ImportContext : IItemSink
{
    private readonly AppConfig config;

    public ImportContext(AppConfig config) {
        if (config == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324729604));
        }
        this.config = config;
    }

    // Starts the import wizard on the node's model, with the node's table preselected.
    public void Accept(IDocumentNode node, MenuItem item) {
        IDocumentModel model = NodeHelpers.FindLicenseAncestor(node);
        if (model == null) {
            return;
        }
        ((IResultPair<IWorkspace2, ISheetEditor>)config.Resolve<ISettingsPresenter>()).GetFirst().Begin(model, node as IGridRecord);
    }
}
