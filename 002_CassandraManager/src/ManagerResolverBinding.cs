using System;

internal sealed class ManagerResolverBinding : IItemSink
{
	private readonly AppConfig config;
	private readonly IDesignSurface designSurface;

	/// <summary>
	/// Both dependencies are required and checked before either is stored.
	/// </summary>
	public ManagerResolverBinding(AppConfig config, IDesignSurface designSurface)
	{
		if (config == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734819));
		}
		if (designSurface == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734828));
		}
		this.config = config;
		this.designSurface = designSurface;
	}

	// Opens the node's model in a view of its own.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		designSurface.ClearSelection();
		config.Resolve<IWorkspaceOps>().OpenDocument(NodeHelpers.FindLicenseAncestor(node));
	}
}
