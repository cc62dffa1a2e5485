/*
 * Forwards each accepted node to the controller's Open and ignores the menu item; the controller
 * must be non-null at construction.
 */
using System;

internal sealed class EventForwarder3 : IItemSink
{
    private readonly IDocumentController _controller;

    public EventForwarder3(IDocumentController controller)
    {
        if (controller == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324735220));

        _controller = controller;
    }

    public void Accept(IDocumentNode node, MenuItem item)
    {
        _controller.Open(node);
    }
}
