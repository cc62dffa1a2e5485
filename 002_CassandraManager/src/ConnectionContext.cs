/// <summary>
/// Opens workspace views on request. Each method resolves a presenter from the app configuration,
/// casts it to a pair and takes the pair's first element as the view. It hands that view the model,
/// the record or the script host, then makes it the active control on the design surface.
/// </summary>
internal sealed class ConnectionContext : IWorkspaceOps {
    private readonly AppConfig config;
    private readonly IDesignSurface designSurface;

    public ConnectionContext(AppConfig db, IDesignSurface table) {
        // Both dependencies are required, so a null argument fails at construction rather than on
        // a later call.
        config = db ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324736434));
        designSurface = table ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324736447));
    }

    // Each call opens a new CQL editor through its presenter, which registers its tab, and makes
    // it the active view.
    public void OpenDocument(IDocumentModel model) {
        IDatabaseExplorer view = ((IResultPair<IDatabaseExplorer, IPageHost>)config.Resolve<ISearchHost>()).GetFirst();
        view.AddConnectionSource(model);
        designSurface.SetActiveControl(view);
    }

    public void OpenSession(IGridRecord record) {
        ISessionContext view = ((IResultPair<ISessionContext, IDocumentTree>)config.Resolve<IViewPresenter>()).GetFirst();
        view.Load(record);
        designSurface.SetActiveControl(view);
    }

    public void RunScript(IDocumentModel model, IScriptHost host) {
        IFileBatchController view = ((IResultPair<IFileBatchController, IExportView>)config.Resolve<IWorkspacePresenter>()).GetFirst();
        view.BindWithKey(model, host);
        designSurface.SetActiveControl(view);
    }
}
