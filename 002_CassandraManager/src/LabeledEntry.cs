using System.Drawing;

/// <summary>
/// Folder menu entry that renames the folder; its key is the ForwardingSink registration, which
/// renames the clicked project item.
/// </summary>
internal sealed class LabeledEntry : MenuItem
{
	private readonly string name;

	public LabeledEntry(string name)
		: base(EmbeddedStringTable.GetString(1324662746))
	{
		this.name = name ?? throw new System.ArgumentNullException(nameof(name));
	}

	public override bool CanAccept(IDocumentNode node)
	{
		return node is IProjectItem;
	}

	public override Image GetIcon()
	{
		return IconCatalog.GetFolderIcon();
	}

	public override string GetDisplayName()
	{
		return "Rename " + name;
	}
}
