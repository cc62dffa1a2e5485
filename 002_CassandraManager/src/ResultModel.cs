/// <summary>
/// Binds to a context item with an optional model, and exposes state texts, a table, the query text
/// and a limit.
/// </summary>
internal interface ResultModel : IViewItem
{
	void BindQuery(IContextItem item);
	void BindQueryWith(IContextItem item, IDocumentModel model);
	StateModel GetTextA();
	StateModel GetTextB();
	StateModel GetTextC();
	ObservableText GetDataTable();
	string GetQueryText();
	int GetQueryLimit();
}
