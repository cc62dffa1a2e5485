/// <summary>
/// RunScript takes both a document model and an IScriptHost.
/// </summary>
internal interface IWorkspaceOps {
	void OpenDocument(IDocumentModel p0);
	void OpenSession(IGridRecord p0);
	void RunScript(IDocumentModel p0, IScriptHost p1);
}
