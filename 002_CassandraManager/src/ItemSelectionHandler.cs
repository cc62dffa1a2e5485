using System;

/// <summary>
/// Routes menu selections to the command sink; only connection icon items are acted on, every other
/// item type is ignored.
/// </summary>
internal sealed class ItemSelectionHandler : IItemSink {
    private readonly FileCommandSink commandSink;

    public ItemSelectionHandler(FileCommandSink sink) {
        commandSink = sink ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324732645));
    }

    public void Accept(IDocumentNode node, MenuItem item) {
        if (item is not ConnectionIcon icon) {
            return;
        }

        IDocumentModel model = NodeHelpers.FindLicenseAncestor(node);

        // The icon carries the script form; the node gives its script in that form.
        commandSink.Execute(model, node.GetAttribute(icon.GetConnectionName()));
    }
}
