/// <summary>
/// Menu sink built with a non-null configuration and design surface. On Accept it resolves a
/// presenter pair, takes its first part as a grid controller, attaches it to the node's license
/// ancestor and makes it the active control.
/// </summary>
internal sealed class ExportContext : IItemSink
{
    private readonly AppConfig config;

    private readonly IDesignSurface designSurface;

    public ExportContext(AppConfig config, IDesignSurface designSurface) {
        if (config == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324734760));
        }
        if (designSurface == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324734741));
        }
        this.config = config;
        this.designSurface = designSurface;
    }

    // Opens an empty materialized view editor for the node's keyspace and makes it the active view.
    public void Accept(IDocumentNode node, MenuItem item) {
        // The resolved presenter must be that pair type; otherwise the cast throws
        // InvalidCastException.
        IDataGridController view = ((IResultPair<IDataGridController, IEditorView2>)config.Resolve<IPresenter3>()).GetFirst();
        view.Attach(null, NodeHelpers.FindLicenseAncestor(node));
        designSurface.SetActiveControl(view);
    }
}
