/// <summary>
/// Export folder histories of the editor state, one per keyspace; renames are handed to every entry.
/// </summary>
[Priority(1)]
internal sealed class SessionBridge : IPageSink
{
	private readonly ItemCollection2<RecentItemsSettings> items = new ItemCollection2<RecentItemsSettings>();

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

	internal RecentItemsSettings GetFolderHistory(string cluster, string name)
	{
		return items.GetOrAdd(cluster, name);
	}
}
