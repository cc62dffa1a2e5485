/// <summary>
/// Binds an implementer to a document model, optionally with a grid record.
/// </summary>
internal interface ActionBase
{
	void BindWithBag(IDocumentModel model, IGridRecord record);
	void Bind(IDocumentModel model);
}
