/*
 * Handles a picked menu item according to the node it was picked on. A grid record opens a
 * session. Any other node opens its license-ancestor document model, but only when that model
 * exists and is active; otherwise nothing happens.
 */
using System;

internal sealed class ItemDispatcher : IItemSink
{
    private readonly IWorkspaceOps workspace;

    public ItemDispatcher(IWorkspaceOps workspace)
    {
        if (workspace == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324736356));
        }
        this.workspace = workspace;
    }

    public void Accept(IDocumentNode node, MenuItem item)
    {
        IGridRecord record = node as IGridRecord;
        if (record != null)
        {
            this.workspace.OpenSession(record);
            return;
        }
        IDocumentModel model = NodeHelpers.FindLicenseAncestor(node);
        if (model != null && model.IsActive())
        {
            this.workspace.OpenDocument(model);
        }
    }
}
