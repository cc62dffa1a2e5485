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

    // Opens a document for the model that the picked node belongs to.
    public void Accept(IDocumentNode node, MenuItem item)
    {
        _config.Resolve<FileCommandSink>().Execute(NodeHelpers.FindLicenseAncestor(node));
    }
}
