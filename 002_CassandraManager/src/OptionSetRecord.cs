/// <summary>
/// A TextKey record holding an options formula node, a title, a label, a TypeSpec item collection
/// and an enabled flag. A new record starts with a text node, a string-table title and label, no
/// items and disabled. The copy constructor and CopyFrom wrap the source's node and items in new
/// FormulaNode and ItemCollection instances instead of assigning the source's objects, and
/// IsEquivalentTo compares the base key and all five fields.
/// </summary>
internal sealed class OptionSetRecord : TextKey
{
	private FormulaNode options;

	private string title;

	private string label;

	private ItemCollection<TypeSpec> items;

	private bool enabled;

	internal OptionSetRecord(string itemGuid)
		: base(itemGuid)
	{
		SetOptions(new FormulaNode(NodeKind.Text, false));
		SetTitle(EmbeddedStringTable.GetString(1324628256));
		SetLabel(EmbeddedStringTable.GetString(1324706888));
		SetItems(new ItemCollection<TypeSpec>());
		SetEnabled(false);
	}

	internal OptionSetRecord(OptionSetRecord itemData)
		: base(itemData)
	{
		SetOptions(new FormulaNode(itemData.GetOptions()));
		SetTitle(itemData.GetTitle());
		SetLabel(itemData.GetLabel());
		SetItems(new ItemCollection<TypeSpec>(itemData.GetItems()));
		SetEnabled(itemData.GetEnabled());
	}

	public override bool IsEquivalentTo(TextKey a)
	{
		// The cast throws InvalidCastException when the argument is some other TextKey type.
		OptionSetRecord other = (OptionSetRecord)a;
		if (base.IsEquivalentTo(other) && GetOptions().IsSameAs(other.GetOptions()) && GetTitle() == other.GetTitle() && GetLabel() == other.GetLabel() && GetItems().ItemsEqual(other.GetItems()))
		{
			return GetEnabled() == other.GetEnabled();
		}
		return false;
	}

	public override void CopyFrom(TextKey source)
	{
		// The cast comes before base.CopyFrom, so a source of the wrong type throws before
		// anything is changed.
		OptionSetRecord other = (OptionSetRecord)source;
		base.CopyFrom(source);
		SetOptions(new FormulaNode(other.GetOptions()));
		SetTitle(other.GetTitle());
		SetLabel(other.GetLabel());
		SetItems(new ItemCollection<TypeSpec>(other.GetItems()));
		SetEnabled(other.GetEnabled());
	}

	internal FormulaNode GetOptions()
	{
		return options;
	}

	internal void SetOptions(FormulaNode value)
	{
		options = value;
	}

	internal string GetTitle()
	{
		return title;
	}

	internal void SetTitle(string value)
	{
		title = value;
	}

	internal string GetLabel()
	{
		return label;
	}

	internal void SetLabel(string value)
	{
		label = value;
	}

	internal ItemCollection<TypeSpec> GetItems()
	{
		return items;
	}

	internal void SetItems(ItemCollection<TypeSpec> value)
	{
		items = value;
	}

	internal bool GetEnabled()
	{
		return enabled;
	}

	internal void SetEnabled(bool value)
	{
		enabled = value;
	}
}
