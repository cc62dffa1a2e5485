/// <summary>
/// Single boolean query, which IDocumentModel also inherits.
/// </summary>
internal interface IReadOnlyFlag {
	bool IsReadOnly();
}
