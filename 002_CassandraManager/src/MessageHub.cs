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

    private static readonly System.Collections.Hashtable openViews = new System.Collections.Hashtable();

    public void Execute(IWorkbook workbook)
    {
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
    /// A node with an open editor gets that editor activated; otherwise a new editor is attached to
    /// the node's workbook and model. A non-empty text is put into the editor.
    /// </summary>
    private void OpenDocument(IDocumentNode node, string text)
    {
        ConnectionOptions2 view = (ConnectionOptions2)openViews[node];
        if (view == null)
        {
            view = ((IResultPair<ConnectionOptions2, IViewModel>)config.Resolve<IPresenterBinding>()).GetFirst();
            view.AddViewHandler(OnViewClosed);
            openViews.Add(node, view);
            view.Attach(NodeHelpers.FindProductAncestor(node), node as IDocumentModel);
        }
        else
        {
            designSurface.SetActiveControl(view);
        }
        if (text != string.Empty)
        {
            view.SetFilter(text);
        }
    }

    /// <summary>
    /// Unsubscribes first so this handler cannot fire again for the same view, then removes the
    /// table entry whose value is the closed view.
    /// </summary>
    private void OnViewClosed(IViewItem view)
    {
        view.RemoveViewHandler(OnViewClosed);
        IDocumentNode foundKey = System.Linq.Enumerable.FirstOrDefault(
            System.Linq.Enumerable.Select(
                System.Linq.Enumerable.Where(
                    System.Linq.Enumerable.Cast<System.Collections.DictionaryEntry>(openViews),
                    de => de.Value == view),
                de => (IDocumentNode)de.Key));
        // If no entry matches, foundKey is null and Hashtable.Remove throws ArgumentNullException.
        openViews.Remove(foundKey);
    }
}
