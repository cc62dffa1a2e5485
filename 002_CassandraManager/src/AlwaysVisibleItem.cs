using System.Drawing;

/// <summary>
/// Menu entry that is always offered, has no icon and is left out of the main menu.
/// </summary>
internal sealed class AlwaysVisibleItem : MenuItem
{
	public AlwaysVisibleItem()
		: base("WriteTime")
	{
	}

	public override bool CanAccept(IDocumentNode node)
	{
		return true;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override Image GetIcon()
	{
		return null;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override string GetDisplayName()
	{
		return "Write Time";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override bool IsCheckable()
	{
		return false;
	}
}
