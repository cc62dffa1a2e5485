/*
 * Context-menu list item for editor hosts. Its label starts as a right-click hint naming the item
 * kind and, once nodes are processed, is replaced by text that contains the number of items held.
 */
using System.Drawing;

internal sealed class SelectionCountItem : ItemListBase<IEditorHost>
{
	internal SelectionCountItem(string itemKind)
		: base("grvContextMenu")
	{
		SetLabel("Right-click to view actions for the " + itemKind + " you right-clicked");
	}

	public override void Process(IDocumentNode[] nodes)
	{
		base.Process(nodes);
		// Runs after base.Process, so Items() already reflects the new nodes. The count sits
		// between two table strings.
		SetLabel(EmbeddedStringTable.GetString(1324735015) + Items().Length + EmbeddedStringTable.GetString(1324735341));
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override Image GetIcon()
	{
		return IconCatalog.GetSelectionIcon();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override ActionMode GetDisplayMode()
	{
		return ActionMode.Del;
	}
}
