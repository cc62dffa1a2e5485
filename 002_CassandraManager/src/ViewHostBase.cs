/// <summary>
/// Holds a RecentHistory collection and forwards property-bag acceptance, parser notifications and
/// renames to it.
/// </summary>
[Priority(1)]
internal sealed class ViewHostBase : IPageSink
{
	private ItemCollection2<RecentHistory> items;

	public ViewHostBase()
	{
		SetItems(new ItemCollection2<RecentHistory>());
	}

	public void Accept(IPropertyBag bag)
	{
		GetItems().Accept(bag);
	}

	public void Notify(IValueParser parser, int version)
	{
		GetItems().Notify(parser, version);
	}

	/// <summary>
	/// Renames entries from oldName to newName through RenameAll.
	/// </summary>
	internal void Forward(string oldName, string newName)
	{
		GetItems().RenameAll(oldName, newName);
	}

	public ItemCollection2<RecentHistory> GetItems()
	{
		return items;
	}

	private void SetItems(ItemCollection2<RecentHistory> value)
	{
		items = value;
	}
}
