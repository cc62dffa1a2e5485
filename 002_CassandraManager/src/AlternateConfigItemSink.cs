using System;

internal sealed class AlternateConfigItemSink : IItemSink
{
    private readonly AppConfig config;

    public AlternateConfigItemSink(AppConfig config)
    {
        // A null config throws.
        this.config = config ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324736003));
    }

    // Like ConfigItemSink: no menu entry is registered for this sink; picking it does nothing.
    public void Accept(IDocumentNode node, MenuItem item)
    {
    }
}
