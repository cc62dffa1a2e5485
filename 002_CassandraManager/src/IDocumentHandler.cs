/// <summary>
/// Single Open operation that takes one document model.
/// </summary>
internal interface IDocumentHandler {
	void Open(IDocumentModel p0);
}
