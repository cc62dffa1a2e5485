/*
 * Item with a fixed base title and no icon, whose display name describes a failed line write and
 * whose display mode is Enter.
 */
using System.Drawing;
using DevExpress.XtraEditors;

internal sealed class DefaultNodeItem : TitledItem
{
	public DefaultNodeItem(string label, string description)
		: base("Ask for retry", label, description)
	{
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override Image GetIcon()
	{
		return null;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override string GetDisplayName()
	{
		// Label and description appear only when both are non-empty; otherwise the generic text is
		// used.
		if (!(Label() == string.Empty) && !(Description() == string.Empty))
		{
			return $"Failed to write line {Label()} ({Description()}) to file";
		}
		return "Failed to write line to file";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override ActionMode GetDisplayMode()
	{
		return ActionMode.Enter;
	}
}
