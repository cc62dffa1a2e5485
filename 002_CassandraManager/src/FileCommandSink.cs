/// <summary>
/// Executes a command against a workbook, a document model or a named model.
/// </summary>
internal interface FileCommandSink
{
	void Execute(IWorkbook book);
	void Execute(IDocumentModel model);
	void Execute(IDocumentModel model, string name);
}
