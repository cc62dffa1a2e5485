/*
 * A menu item that accepts every document node, with a fixed icon and a display name taken from
 * the string table.
 */
using System.Drawing;

internal sealed class ContainerNodeItem : MenuItem {

	public ContainerNodeItem()
		: base(EmbeddedStringTable.GetString(1324662068))
	{
	}

	public override bool CanAccept(IDocumentNode node)
	{
		return true;
	}

	public override Image GetIcon()
	{
		return Images.GetImage11();
	}

	public override string GetDisplayName()
	{
		return EmbeddedStringTable.GetString(1324662052);
	}

}
