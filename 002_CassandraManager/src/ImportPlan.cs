/// <summary>
/// Holds a source node, a mapping kind and options, plus an optional fallback node that defaults to
/// null. The fields are readonly and the getters return them exactly as given.
/// </summary>
internal sealed class ImportPlan
{
	private readonly IDocumentNode source;

	private readonly ChangeKind2 mapping;

	private readonly IDocumentNode fallback;

	private readonly ItemList2 options;

	public ImportPlan(IDocumentNode source, ChangeKind2 mapping, ItemList2 options, IDocumentNode fallback = null)
	{
		this.source = source;
		this.mapping = mapping;
		this.fallback = fallback;
		this.options = options;
	}

	public IDocumentNode GetSource()
	{
		return source;
	}

	public ChangeKind2 GetMapping()
	{
		return mapping;
	}

	public IDocumentNode GetFallback()
	{
		return fallback;
	}

	public ItemList2 GetOptions()
	{
		return options;
	}
}
