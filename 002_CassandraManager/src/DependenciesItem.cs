using System.Drawing;

/// <summary>
/// Keyspace menu entry over the selected keyspaces; its key is the BoundHandler registration. The
/// label names the keyspace until Process runs, then shows the item count.
/// </summary>
internal sealed class DependenciesItem : ItemListBase<IGridRecord>
{
	internal DependenciesItem(string name)
		: base(EmbeddedStringTable.GetString(1324735345))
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
		return IconCatalog.GetKeyspaceIcon();
	}
}
