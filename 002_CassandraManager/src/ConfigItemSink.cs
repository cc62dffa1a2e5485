using System;

internal sealed class ConfigItemSink : IItemSink
{
    private readonly AppConfig config;

    /// <summary>
    /// A null config throws.
    /// </summary>
    public ConfigItemSink(AppConfig config)
    {
        if (config == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734910));
        }
        this.config = config;
    }

    // No menu entry is registered for this sink; picking it does nothing.
    public void Accept(IDocumentNode node, MenuItem item)
    {
    }
}
