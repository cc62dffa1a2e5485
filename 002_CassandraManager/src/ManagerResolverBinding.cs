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

	// Opens the type designer on a new user type of the node's keyspace; the presenter pairs the
	// page with its editor, and binding the blank type shows both.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		IDocumentModel model = NodeHelpers.FindLicenseAncestor(node);
		IRecordView view = ((IResultPair<IRecordView, IPageEditor2>)config.Resolve<IPresenter2>()).GetFirst();
		view.BindTo(new MenuDefinition(new ItemNode(string.Empty), model), model);
		designSurface.SetActiveControl(view);
	}
}
