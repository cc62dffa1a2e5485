/// <summary>
/// A materialized view: its name, base table, filter clause, columns and primary key. Equality
/// and copying cover every part.
/// </summary>
internal sealed class ConfigurableNode : TextKey
{
	private string secondaryValue;

	private string primaryValue;

	private ItemCollection<ItemValue> entries;

	private NameCollection options;

	internal ConfigurableNode(string name)
		: base(name)
	{
		SetSecondaryValue(string.Empty);
		SetPrimaryValue(string.Empty);
		SetEntries(new ItemCollection<ItemValue>());
		SetOptions(new NameCollection());
	}

	/// <summary>
	/// Columns and keys are rebuilt from the source, so the two nodes never share them.
	/// </summary>
	internal ConfigurableNode(ConfigurableNode other)
		: base(other)
	{
		SetSecondaryValue(other.GetSecondaryValue());
		SetPrimaryValue(other.GetPrimaryValue());
		SetEntries(new ItemCollection<ItemValue>(other.GetEntries()));
		SetOptions(new NameCollection(other.GetOptions()));
	}

	public override bool IsEquivalentTo(TextKey other)
	{
		ConfigurableNode node = (ConfigurableNode)other;
		return base.IsEquivalentTo(node)
			&& GetSecondaryValue() == node.GetSecondaryValue()
			&& GetPrimaryValue() == node.GetPrimaryValue()
			&& GetEntries().ItemsEqual(node.GetEntries())
			&& GetOptions().IsEquivalentTo(node.GetOptions());
	}

	public override void CopyFrom(TextKey other)
	{
		ConfigurableNode node = (ConfigurableNode)other;
		base.CopyFrom(other);
		SetSecondaryValue(node.GetSecondaryValue());
		SetPrimaryValue(node.GetPrimaryValue());
		SetEntries(new ItemCollection<ItemValue>(node.GetEntries()));
		SetOptions(new NameCollection(node.GetOptions()));
	}

	/// <summary>The view's filter clause.</summary>
	internal string GetSecondaryValue()
	{
		return secondaryValue;
	}

	internal void SetSecondaryValue(string value)
	{
		secondaryValue = value;
	}

	/// <summary>The base table the view selects from.</summary>
	internal string GetPrimaryValue()
	{
		return primaryValue;
	}

	internal void SetPrimaryValue(string value)
	{
		primaryValue = value;
	}

	internal ItemCollection<ItemValue> GetEntries()
	{
		return entries;
	}

	internal void SetEntries(ItemCollection<ItemValue> value)
	{
		entries = value;
	}

	internal NameCollection GetOptions()
	{
		return options;
	}

	internal void SetOptions(NameCollection value)
	{
		options = value;
	}
}
