/*
 * Menu sink that ignores the clicked item and asks its owner to release the node it is handed.
 */
using System;

internal sealed class EventForwarder : IItemSink
{
	private readonly IDisposer owner;

	public EventForwarder(IDisposer owner)
	{
		if (owner == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324692660));
		}
		this.owner = owner;
	}

	public void Accept(IDocumentNode form, MenuItem node)
	{
		owner.Release(form);
	}
}
