/// <summary>
/// Passes each accepted node, cast to IProjectItem, to the target's Open and ignores the menu item;
/// other node types throw InvalidCastException.
/// </summary>
internal sealed class ActionRelay : IItemSink
{
	private readonly IUndoable target;

	public ActionRelay(IUndoable target)
	{
		this.target = target ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324692233));
	}

	public void Accept(IDocumentNode node, MenuItem item)
	{
		target.Open((IProjectItem)node);
	}
}
