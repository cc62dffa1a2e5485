using System.Drawing;

/// <summary>
/// Folder menu entry over the folder's connections, offered when it holds more than one; its key
/// is the ServiceWrapper registration. The label names the folder until Process runs, then shows
/// the item count.
/// </summary>
internal sealed class NoticeItem : ItemListBase<IWorkbook>
{
	internal NoticeItem(string name)
		: base(EmbeddedStringTable.GetString(1324736131))
	{
		SetLabel(EmbeddedStringTable.GetString(1324662344) + name);
	}

	public override void Process(IDocumentNode[] nodes)
	{
		base.Process(nodes);
		SetLabel(EmbeddedStringTable.GetString(1324735015) + Items().Length);
	}

	public override Image GetIcon()
	{
		return IconCatalog.GetConnectionImage();
	}
}
