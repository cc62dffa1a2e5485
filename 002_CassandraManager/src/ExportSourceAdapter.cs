/*
 * Holds the app configuration and, on Accept, resolves a profile binding from it and attaches that
 * binding's view to the product ancestor of the given node.
 */
using System;
using System.Collections.Concurrent;
using System.Data;
using System.Text;
using MongoDB.Bson;

internal sealed class ExportSourceAdapter : IItemSink
{
    /// <summary>
    /// Required; the constructor throws on null, so Accept uses it without a check.
    /// </summary>
    private readonly AppConfig config;
    public ExportSourceAdapter(AppConfig config)
    {
        if (config == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734566));
        }

        this.config = config;
    }

    // Opens the dialog for a new entry of the node's connection.
    public void Accept(IDocumentNode node, MenuItem item)
    {
        ((IProviderPair<IPanelHostSink, IDataSource>)config.Resolve<IProfileBinding>()).GetView().Attach(NodeHelpers.FindProductAncestor(node));
    }
}
