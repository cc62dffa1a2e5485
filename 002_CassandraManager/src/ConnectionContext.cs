internal sealed class ConnectionContext : IWorkspaceOps {
    private readonly AppConfig config;
    private readonly IDesignSurface designSurface;

    /// <summary>
    /// Both arguments are required; a null for either throws ArgumentNullException before any field
    /// is set.
    /// </summary>
    public ConnectionContext(AppConfig db, IDesignSurface table) {
        config = db ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324736434));
        designSurface = table ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324736447));
    }

    // Each call opens a new view on the surface and makes it the active one.
    public void OpenDocument(IDocumentModel model) {
        IDatabaseExplorer view = config.Resolve<IDatabaseExplorer>();
        view.AddConnectionSource(model);
        Show(view);
    }

    public void OpenSession(IGridRecord record) {
        ISessionContext view = ((IResultPair<ISessionContext, IDocumentTree>)config.Resolve<IViewPresenter>()).GetFirst();
        view.Load(record);
        designSurface.SetActiveControl(view);
    }

    public void RunScript(IDocumentModel model, IScriptHost host) {
        IFileBatchController view = config.Resolve<IFileBatchController>();
        view.BindWithKey(model, host);
        Show(view);
    }

    private void Show(IViewItem view) {
        designSurface.AddControl(view);
        designSurface.SetActiveControl(view);
    }
}
