/// <summary>
/// Item sinks that d.cs registers and ElementRendererDispatcher creates, shaped like their siblings
/// (BoundHandler, ConfigItemSink): the dependencies are required and checked at construction.
/// </summary>
internal sealed class HeadingElementRenderer : IItemSink
{
	public HeadingElementRenderer(IDocumentController documentController, AppConfig config)
	{
		if (documentController == null)
			throw new System.ArgumentNullException(nameof(documentController));
		if (config == null)
			throw new System.ArgumentNullException(nameof(config));
		this.documentController = documentController;
		this.config = config;
	}
	private readonly IDocumentController documentController;
	private readonly AppConfig config;

	public void Accept(IDocumentNode node, MenuItem item)
	{
		// Drops the nodes that the item lists, or the clicked node when it lists none.
		foreach (IContextItem target in ItemTargets.Of<IContextItem>(node, item))
			documentController.ReleaseFilter(target);
	}
}

internal sealed class ConnectionBinding : IItemSink
{
	public ConnectionBinding(IDocumentController documentController, AppConfig config)
	{
		if (documentController == null)
			throw new System.ArgumentNullException(nameof(documentController));
		if (config == null)
			throw new System.ArgumentNullException(nameof(config));
		this.documentController = documentController;
		this.config = config;
	}
	private readonly IDocumentController documentController;
	private readonly AppConfig config;

	public void Accept(IDocumentNode node, MenuItem item)
	{
		// Drops the nodes that the item lists, or the clicked node when it lists none.
		foreach (FileItem target in ItemTargets.Of<FileItem>(node, item))
			documentController.ReleaseSelection(target);
	}
}

internal sealed class ReferenceBinder : IItemSink
{
	public ReferenceBinder(IDocumentController documentController, AppConfig config)
	{
		if (documentController == null)
			throw new System.ArgumentNullException(nameof(documentController));
		if (config == null)
			throw new System.ArgumentNullException(nameof(config));
		this.documentController = documentController;
		this.config = config;
	}
	private readonly IDocumentController documentController;
	private readonly AppConfig config;

	public void Accept(IDocumentNode node, MenuItem item)
	{
		// Drops the nodes that the item lists, or the clicked node when it lists none.
		foreach (IGridRecord target in ItemTargets.Of<IGridRecord>(node, item))
			documentController.SetCursorVisible(target, true);
	}
}

internal sealed class ActionDispatcher : IItemSink
{
	public ActionDispatcher(AppConfig config)
	{
		if (config == null)
			throw new System.ArgumentNullException(nameof(config));
		this.config = config;
	}
	private readonly AppConfig config;

	// Backs the settings up to a file the user picks.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		config.Resolve<IReloadable>().Reload();
	}
}

internal sealed class DefaultItemHandler : IItemSink
{
	public DefaultItemHandler(AppConfig config)
	{
		if (config == null)
			throw new System.ArgumentNullException(nameof(config));
		this.config = config;
	}
	private readonly AppConfig config;

	// The edit entry: opens the connection editor on the clicked node's connection.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		((IProviderPair<IQueryEditor, IConfigSource>)config.Resolve<IBindable>()).GetView().SetWorkbook(NodeHelpers.FindProductAncestor(node));
	}
}

internal sealed class ElementHandler : IItemSink
{
	public ElementHandler(AppConfig config)
	{
		if (config == null)
			throw new System.ArgumentNullException(nameof(config));
		this.config = config;
	}
	private readonly AppConfig config;

	// Opens the user dialog for a new user of the node's connection.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		((IProviderPair<IPanelHost2, IBasicSource>)config.Resolve<IListBinding>()).GetView().Attach(NodeHelpers.FindProductAncestor(node));
	}
}

internal sealed class EventForwarder2 : IItemSink
{
	public EventForwarder2(AppConfig config)
	{
		if (config == null)
			throw new System.ArgumentNullException(nameof(config));
		this.config = config;
	}
	private readonly AppConfig config;

	// Starts the import wizard on the node's keyspace, with the node's table preselected.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		IDocumentModel model = NodeHelpers.FindLicenseAncestor(node);
		if (model != null)
			((IResultPair<IWorkspace2, ISheetEditor>)config.Resolve<ISettingsPresenter>()).GetFirst().Begin(model, node as IGridRecord);
	}
}

internal sealed class ShellPresenter : IItemSink
{
	public ShellPresenter(AppConfig config)
	{
		if (config == null)
			throw new System.ArgumentNullException(nameof(config));
		this.config = config;
	}
	private readonly AppConfig config;

	// Connects the nearest source of the node (a connection or a keyspace) on the progress form's
	// worker and loads it, as the connection test does; a failed load disconnects again and the
	// form shows the error. The tree then reloads the node.
	public void Accept(IDocumentNode node, MenuItem item)
	{
		while (node != null && !(node is DocumentSource))
			node = node.GetParent();
		if (!(node is DocumentSource source) || source.IsActive())
			return;
		ExecutionResult state = source.GetState();
		config.Resolve<IPropertyProvider>().GetSource().AttachForm(delegate (IStatusReporter reporter)
		{
			state.Begin();
			try
			{
				state.End();
			}
			catch
			{
				state.Reset();
				throw;
			}
		});
		source.SetState(state);
		IDocumentController controller = config.Resolve<IDocumentController>();
		controller.AddFile(new DocumentContext(node, DocumentSettings.Reload));
		controller.AddFile(new DocumentContext(node, DocumentSettings.Refresh));
	}
}

internal static class ItemTargets
{
	// The item's own list wins; when it is empty the clicked node is the one target.
	internal static T[] Of<T>(IDocumentNode node, MenuItem item) where T : class, IDocumentNode
	{
		if (item is IArrayProvider<T> provider && provider.Items().Length != 0)
			return provider.Items();
		return node is T one ? new T[] { one } : new T[0];
	}
}
