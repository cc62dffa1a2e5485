using System.Collections.Generic;
using System.Drawing;

/// <summary>
/// The label reports an unknown count until Process has run, then the loaded item count.
/// </summary>
internal sealed class ChoiceListPart : ItemListBase<ChoiceValue>
{
	public ChoiceListPart(IEnumerable<MenuItem> items)
		: base("Indexes", items)
	{
		SetLabel("Ensure data is loaded - unknown index count");
	}

	public override void Process(IDocumentNode[] nodes)
	{
		base.Process(nodes);
		// The count is read after the base call so it reflects the items just processed.
		SetLabel($"Loaded {Items().Length} indexes");
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override Image GetIcon()
	{
		return null;
	}
}
