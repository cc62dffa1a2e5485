/*
 * Adapts IItemSink to an IUndoable: each accepted node is cast to IProjectItem and handed to
 * Rename, and the menu item is ignored.
 */
using System;

internal sealed class ForwardingSink : IItemSink
{
	private readonly IUndoable _target;

	public ForwardingSink(IUndoable target)
	{
		_target = target ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692722));
	}

	public void Accept(IDocumentNode node, MenuItem item)
	{
		_target.Rename((IProjectItem)node);
	}
}
