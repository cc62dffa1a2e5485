/// <summary>
/// Single Release operation that takes one document node.
/// </summary>
internal interface IDisposer {
	void Release(IDocumentNode p0);
}
