using System.Drawing;

/// <summary>
/// Main menu entry that opens the help location; its key is the RequestHandler registration.
/// </summary>
internal sealed class OpenStep : MenuItem
{
	public OpenStep()
		: base(EmbeddedStringTable.GetString(1324658877))
	{
	}

	public override bool CanAccept(IDocumentNode node)
	{
		return true;
	}

	public override Image GetIcon()
	{
		return IconCatalog.GetOpenIcon();
	}

	public override string GetDisplayName()
	{
		return "Help";
	}
}
