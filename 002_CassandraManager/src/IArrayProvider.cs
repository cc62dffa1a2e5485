/// <summary>
/// Batch node operation whose Items returns an array; its covariant element type is a
/// reference-type document node.
/// </summary>
internal interface IArrayProvider<out TItem> : IBatchNodeOperation where TItem : class, IDocumentNode {
	TItem[] Items();
}
