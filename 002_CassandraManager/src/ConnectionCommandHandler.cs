using System;

/// <summary>
/// Holds the configuration and design surface. Both are required and are only stored here.
/// </summary>
internal sealed class ConnectionCommandHandler : IItemSink
{
    private readonly AppConfig _config;
    private readonly IDesignSurface _designSurface;

    public ConnectionCommandHandler(AppConfig config, IDesignSurface designSurface)
    {
        if (config == null)
        {
            throw new ArgumentNullException(nameof(config));
        }
        if (designSurface == null)
        {
            throw new ArgumentNullException(nameof(designSurface));
        }
        _config = config;
        _designSurface = designSurface;
    }

    // Opens the table editor for a new table in the node's keyspace, starting from a blank table
    // record. The presenter pairs the editor with its form; loading the record shows both.
    public void Accept(IDocumentNode node, MenuItem item)
    {
        IDocumentModel model = NodeHelpers.FindLicenseAncestor(node);
        ISessionContext editor = ((IResultPair<ISessionContext, IDocumentTree>)_config.Resolve<IViewPresenter>()).GetFirst();
        editor.Load(new KeyspaceNode(new ClientOptions(string.Empty), model), model);
        _designSurface.SetActiveControl(editor);
    }
}
