using System.Drawing;

/// <summary>
/// Folder menu entry that deletes the folder; its key is the ActionRelay registration, which
/// removes the clicked project item once the user confirms.
/// </summary>
internal sealed class PlaceholderNode : MenuItem
{
	private readonly string name;

	public PlaceholderNode(string name)
		: base(EmbeddedStringTable.GetString(1324662359))
	{
		this.name = name ?? throw new System.ArgumentNullException(nameof(name));
	}

	public override bool CanAccept(IDocumentNode node)
	{
		return node is IProjectItem;
	}

	public override Image GetIcon()
	{
		return IconCatalog.GetDeleteIcon();
	}

	public override string GetDisplayName()
	{
		return "Delete " + name;
	}
}
