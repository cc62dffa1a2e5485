/// <summary>
/// A user-defined type: its name and its fields in order. Equality and copying cover the fields.
/// </summary>
internal sealed class ItemNode : TextKey
{
	private ItemCollection<ClusterKey> items;

	internal ItemNode(string name)
		: base(name)
	{
		SetItems(new ItemCollection<ClusterKey>());
	}

	/// <summary>
	/// The fields are cloned, so the two nodes never share a field.
	/// </summary>
	internal ItemNode(ItemNode other)
		: base(other)
	{
		SetItems(new ItemCollection<ClusterKey>(other.GetItems()));
	}

	public override bool IsEquivalentTo(TextKey other)
	{
		ItemNode node = (ItemNode)other;
		return base.IsEquivalentTo(node) && GetItems().ItemsEqual(node.GetItems());
	}

	public override void CopyFrom(TextKey other)
	{
		ItemNode node = (ItemNode)other;
		base.CopyFrom(other);
		SetItems(new ItemCollection<ClusterKey>(node.GetItems()));
	}

	internal ItemCollection<ClusterKey> GetItems()
	{
		return items;
	}

	internal void SetItems(ItemCollection<ClusterKey> value)
	{
		items = value;
	}
}
