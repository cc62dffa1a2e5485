using System.Drawing;

internal sealed class FileCheckItem : MenuItem
{
	/// <summary>
	/// "AsOf" matches the key of the ItemDispatcher registration (it opens the table editor) in Program.
	/// </summary>
	public FileCheckItem()
		: base("AsOf")
	{
	}

	/// <summary>
	/// Enabled only when the node has an ancestor model and that model is active.
	/// </summary>
	public override bool CanAccept(IDocumentNode node)
	{
		IDocumentModel model = NodeHelpers.FindLicenseAncestor(node);
		return model != null && model.IsActive();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override Image GetIcon()
	{
		return IconCatalog.GetHistoryIcon();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override string GetDisplayName()
	{
		return "As Of";
	}
}
