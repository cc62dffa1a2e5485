using System;

/// <summary>
/// Holds the configuration; a null one is rejected at construction.
/// </summary>
internal sealed class ServiceContext : IItemSink
{
    private readonly AppConfig config;

    public ServiceContext(AppConfig appConfig)
    {
        config = appConfig ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704305));
    }

    // Opens the connection editor for a new connection, inside the clicked group if there is one.
    public void Accept(IDocumentNode node, MenuItem item)
    {
        ((IProviderPair<IQueryEditor, IConfigSource>)config.Resolve<IBindable>()).GetView().SetQueryText(node is GroupNode ? node.GetName() : string.Empty);
    }
}
