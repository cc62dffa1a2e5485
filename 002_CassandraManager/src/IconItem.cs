/*
 * Menu item over FileItem nodes that shows the delete icon and the Del display mode. Its label
 * first includes the edition, and after Process stores the nodes it is replaced by one that
 * includes their count.
 */
using System.Drawing;
//---------------------------------------------------------------
internal sealed class IconItem : ItemListBase<FileItem>
{
	//---------------------------------------------------------------
	internal IconItem(string edition) : base(EmbeddedStringTable.GetString(1324735934))
	{
		SetLabel(EmbeddedStringTable.GetString(1324662344) + edition + EmbeddedStringTable.GetString(1324735891));
	}
	//---------------------------------------------------------------
	public override void Process(IDocumentNode[] iData)
	{
		base.Process(iData);
		// The label is rebuilt after base.Process, so Items().Length is already the new count;
		// three nodes put 3 between the two embedded fragments.
		SetLabel($"{EmbeddedStringTable.GetString(1324735015)}{Items().Length}{EmbeddedStringTable.GetString(1324735877)}");
	}

	//---------------------------------------------------------------
	public override Image GetIcon()
	{
		return IconCatalog.GetDeleteIcon();
	}

	//---------------------------------------------------------------
	public override ActionMode GetDisplayMode()
	{
		return ActionMode.Del;
	}
}
//---------------------------------------------------------------
