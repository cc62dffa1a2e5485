using System;

internal sealed class ContextResultHandler : IItemSink
{
    private readonly AppConfig config;

    /// <summary>
    /// Keeps the config it is given; a null config is rejected.
    /// </summary>
    public ContextResultHandler(AppConfig config)
    {
        if (config == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692546));
        }
        this.config = config;
    }

    // No menu entry is registered for this sink; picking it does nothing.
    public void Accept(IDocumentNode node, MenuItem item)
    {
    }
}
