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
}
