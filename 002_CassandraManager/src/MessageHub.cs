internal sealed partial class MessageHub : FileCommandSink
{
    private readonly AppConfig config;

    private readonly IDesignSurface designSurface;

    public MessageHub(AppConfig config, IDesignSurface designSurface) {
        if (config == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324729679));
        }
        if (designSurface == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324729656));
        }
        this.config = config;
        this.designSurface = designSurface;
    }

    /// <summary>
    /// Static, so the map from each node to its open explorer view is shared by all MessageHub
    /// instances. Keys are matched through the node's Equals and GetHashCode.
    /// </summary>
    private static readonly System.Collections.Hashtable openViews = new System.Collections.Hashtable();

    public void Execute(IWorkbook workbook)
    {
        // An empty caption tells OpenDocument to set no description.
        OpenDocument(workbook, string.Empty);
    }

    public void Execute(IDocumentModel model)
    {
        OpenDocument(model, string.Empty);
    }

    public void Execute(IDocumentModel model, string caption)
    {
        OpenDocument(model, caption);
    }

    /// <summary>
    /// A node with an open CQL editor gets that editor activated; otherwise a new editor is opened
    /// through its presenter on the workbook or the model. A non-empty text opens in a new tab of
    /// the editor.
    /// </summary>
    private void OpenDocument(IDocumentNode node, string text)
    {
        // The Hashtable indexer returns null for a missing key, which is how an unopened node is
        // detected.
        IDatabaseExplorer view = (IDatabaseExplorer)openViews[node];
        if (view == null)
        {
            view = ((IResultPair<IDatabaseExplorer, IPageHost>)config.Resolve<ISearchHost>()).GetFirst();
            // The close handler is registered before the view is stored, so closing the view
            // removes its entry and a later request opens a fresh view.
            view.AddViewHandler(OnViewClosed);
            openViews.Add(node, view);
            if (node is IWorkbook workbook)
            {
                view.AddConnection(workbook);
            }
            else
            {
                // Any node that is not a workbook is cast to IDocumentModel; the Execute overloads
                // only pass workbooks or models.
                view.AddConnectionSource((IDocumentModel)node);
            }
        }
        designSurface.SetActiveControl(view);
        if (text != string.Empty)
        {
            view.SetDescription(text);
        }
    }

    private void OnViewClosed(IViewItem view)
    {
        view.RemoveViewHandler(OnViewClosed);
        // The handler receives only the view, so the node key is found by scanning the entries for
        // that view value.
        IDocumentNode foundKey = System.Linq.Enumerable.FirstOrDefault(
            System.Linq.Enumerable.Select(
                System.Linq.Enumerable.Where(
                    System.Linq.Enumerable.Cast<System.Collections.DictionaryEntry>(openViews),
                    de => de.Value == view),
                de => (IDocumentNode)de.Key));
        openViews.Remove(foundKey);
    }
}
