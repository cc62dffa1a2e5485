using System;

/// <summary>
/// Holds a document controller and configuration, both required to be non-null at construction.
/// </summary>
internal sealed class PairedBinding : IItemSink
{
    private readonly IDocumentController controller;
    private readonly AppConfig config;

    public PairedBinding(IDocumentController controller, AppConfig config)
    {
        if (controller == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324736244));
        }

        if (config == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324736225));
        }

        this.controller = controller;
        this.config = config;
    }

    // Drops the materialized view nodes that the item lists, or the clicked node when it lists none.
    public void Accept(IDocumentNode node, MenuItem item)
    {
        foreach (IQueryProvider target in ItemTargets.Of<IQueryProvider>(node, item))
        {
            controller.ReleaseView(target);
        }
    }
}
