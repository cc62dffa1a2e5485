/// <summary>
/// Saved bookmark entries of the editor state; renames are handed to every entry.
/// </summary>
[Priority(1)]
internal sealed class SessionBridge : IPageSink
{
	private readonly ItemCollection2<RecentHistory> items = new ItemCollection2<RecentHistory>();

	public void Accept(IPropertyBag bag)
	{
		items.Accept(bag);
	}

	public void Notify(IValueParser parser, int version)
	{
		items.Notify(parser, version);
	}

	internal void ForwardMessage(string oldName, string newName)
	{
		items.RenameAll(oldName, newName);
	}
}
