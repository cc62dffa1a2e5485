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

    public void Open(IWorkbook workbook)
    {
        OpenDocument(workbook, string.Empty);
    }

    public void Open(IDocumentModel model)
    {
        OpenDocument(model, string.Empty);
    }

    public void Open(IDocumentModel model, string caption)
    {
        OpenDocument(model, caption);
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
