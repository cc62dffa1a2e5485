/*
 * Menu item keyed "View" and shown as "Table Script", carrying a text given at construction that
 * GetText returns unchanged.
 */
using System.Drawing;

internal sealed class TextValueItem : MenuItem
{
	private readonly string text;

	public TextValueItem(string text)
		: base("View")
	{
		this.text = text;
	}

	public string GetText()
	{
		return text;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override string GetDisplayName()
	{
		return "Table Script";
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override Image GetIcon()
	{
		return Images.GetImage04();
	}
}
