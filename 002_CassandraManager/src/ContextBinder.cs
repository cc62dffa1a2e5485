using System;

/// <summary>
/// Holds a document controller and configuration, both required at construction.
/// </summary>
internal sealed class ContextBinder : IItemSink
{
    private readonly IDocumentController documentController;

    private readonly AppConfig config;

    public ContextBinder(IDocumentController documentController, AppConfig config)
    {
        // Null arguments are rejected here, so later code can use both fields without checks.
        if (documentController == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324735980));
        }

        if (config == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324735961));
        }

        this.documentController = documentController;
        this.config = config;
    }
}
