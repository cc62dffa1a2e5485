/*
 * An item sink that ignores the node and menu item it is given and calls OpenByName on the
 * undoable object from its constructor.
 */
using System;

internal sealed class OpenByNameSink : IItemSink
{
    private readonly IUndoable undoable;

    public OpenByNameSink(IUndoable undoable)
    {
        if (undoable == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692262));
        }
        this.undoable = undoable;
    }

    public void Accept(IDocumentNode node, MenuItem menuItem)
    {
        this.undoable.OpenByName();
    }
}
