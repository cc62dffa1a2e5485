/// <summary>
/// Document node and context provider that also returns an ItemNode key.
/// </summary>
internal interface FileItem : IDocumentNode, IContextProvider
{
	ItemNode GetRecordKey();
}
