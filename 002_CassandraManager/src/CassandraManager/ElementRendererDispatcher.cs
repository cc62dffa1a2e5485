/*
 * Passes a document node and menu item to a handler chosen by the node's runtime type, building a
 * new handler with the shared controller and config on each call. Nodes that match none of the
 * listed types are dropped without any action.
 */
using System;
using System.Runtime.CompilerServices;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Layout;

#pragma warning disable CA1416

namespace CassandraManager;

internal sealed class ElementRendererDispatcher : IItemSink
{
  private readonly IDocumentController documentController;
  private readonly AppConfig config;

  public ElementRendererDispatcher(IDocumentController controller, AppConfig appConfig)
  {
    // Both dependencies are checked here, so every handler built in Accept receives non-null
    // values.
    this.documentController = controller != null ? controller : throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734750));
    this.config = appConfig != null ? appConfig : throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734731));
  }

  /// <summary>
  /// The type tests run in a fixed order and the first match wins. A node implementing several of
  /// these interfaces goes to whichever handler is tested earliest.
  /// </summary>
  public void Accept(IDocumentNode node, MenuItem item)
  {
    IItemSink sink;
    if (node is IDocumentModel)
      sink = (IItemSink) new ServiceBinding2(this.documentController, this.config);
    else if (node is IScriptEditor)
    {
      sink = (IItemSink) new ContextBinder(this.documentController, this.config);
    }
    else
    {
      if (!(node is IGridRecord))
      {
        if (!(node is FileItem))
        {
          if (!(node is IGridRowRecord))
          {
            if (!(node is IContextItem))
            {
              if (!(node is IQueryProvider))
              {
                // Reached only after every earlier type test failed; a node that is not an
                // IEditorHost either returns here with nothing done.
                if (!(node is IEditorHost))
                  return;
                sink = (IItemSink) new BoundHandler(this.documentController, this.config);
              }
              else
                sink = (IItemSink) new PairedBinding(this.documentController, this.config);
            }
            else
              sink = (IItemSink) new HeadingElementRenderer(this.documentController, this.config);
          }
          else
            sink = (IItemSink) new ItemSourceBinding(this.documentController, this.config);
        }
        else
          sink = (IItemSink) new ConnectionBinding(this.documentController, this.config);
      }
      else
        sink = (IItemSink) new ReferenceBinder(this.documentController, this.config);
    }
    sink.Accept(node, item);
  }
}
