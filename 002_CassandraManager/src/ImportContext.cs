/// <summary>
/// The sink of the CQL editor entry; config must not be null.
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

    // Opens the CQL editor on the nearest keyspace or connection, as SourceMatcher accepts them;
    // an editor already open on it comes forward.
    public void Accept(IDocumentNode node, MenuItem item) {
        for (; node != null; node = node.GetParent()) {
            if (node is IDocumentModel model) {
                config.Resolve<FileCommandSink>().Execute(model);
                return;
            }
            if (node is IWorkbook workbook) {
                config.Resolve<FileCommandSink>().Execute(workbook);
                return;
            }
        }
    }
}
