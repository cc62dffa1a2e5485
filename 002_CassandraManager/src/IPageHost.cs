/// <summary>
/// Search page: keyword lists, progress, error count and the loader that finds references.
/// </summary>
internal interface IPageHost : IDocumentHost
{
	IGridView FilterProvider();
	void SetDropdownKeywords(System.Collections.Generic.IEnumerable<string> values);
	void SetIgnoredFolders(System.Collections.Generic.IEnumerable<string> values);
	void ReportProgress(int count, int total);
	void SetErrorCount(int count);
	void AddContentChangedHandler(RecordLoader handler);
	void RemoveContentChangedHandler(RecordLoader handler);
}
