/*
 * A menu item offered only beneath an active trial ancestor whose product ancestor is active and
 * whose schema policy supports V2010 features.
 */
using System.Drawing;

internal sealed class KeyspaceNodeItem : MenuItem {

	public KeyspaceNodeItem()
		: base(EmbeddedStringTable.GetString(1324734868))
	{
	}

	public override bool CanAccept(IDocumentNode node)
	{
		if (!NodeHelpers.HasActiveTrialAncestor(node)) {
			return false;
		}

		IWorkbook engine = NodeHelpers.FindProductAncestor(node);
		// A missing product ancestor returns false before IsActive is reached, so a null engine is
		// never dereferenced.
		return (engine != null && engine.IsActive() && engine.GetSchema().GetPolicy().SupportsV2010Features());
	}

	public override Image GetIcon()
	{
		return IconCatalog.GetKeyspaceIcon();
	}

	public override string GetDisplayName()
	{
		return EmbeddedStringTable.GetString(1324734854);
	}

}
