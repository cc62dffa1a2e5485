/*
 * Menu item created under the name ELEMENT but displayed as SEQUENCE; it accepts any node, null
 * included, is never checkable and supplies no icon.
 */
using System.Drawing;
using System.Windows.Forms;

sealed class PassThroughRule : MenuItem
{
	public override bool CanAccept(IDocumentNode node)
	{
		return true;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override bool IsCheckable()
	{
		return false;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override System.Drawing.Image GetIcon()
	{
		return null;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override string GetDisplayName()
	{
		return "SEQUENCE";
	}

	public PassThroughRule() : base("ELEMENT")
	{
	}
}
