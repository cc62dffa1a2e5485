/// <summary>
/// The file batch page as its presenter sees it: option rows, flags, cells and the row events.
/// </summary>
internal interface IFileBatchController : IViewItem {
	void BindWithKey(IDocumentModel a, IScriptHost host);
	void BindWithBag(IDocumentModel model, IGridRecord record);
	void SetFilter(string a);
	void SetSort(string a);
	IOptionsSet GetRowA();
	IOptionsSet GetRowB();
	IOptionsSet GetRowC();
	IOptionsSet GetRowD();
	BatchStage GetSummary();
	System.Collections.Generic.IEnumerable<string> GetKeysA();
	System.Collections.Generic.IEnumerable<string> GetKeysB();
	BooleanItem GetColumnA();
	BooleanItem GetColumnB();
	BooleanItem GetColumnC();
	BooleanItem GetColumnD();
	BooleanItem GetColumnE();
	BooleanItem GetColumnF();
	BooleanItem GetColumnG();
	BooleanItem GetColumnH();
	BooleanItem GetColumnI();
	BooleanItem GetColumnJ();
	ValueSource GetCellA();
	ValueSource GetCellB();
	ValueSource GetCellC();
	ValueSource GetCellD();
	ValueSource GetCellE();
	ValueSource GetCellF();
	ValueSource GetCellG();
	ObservableText GetComboA();
	ObservableText GetComboB();
	void AddRowAdded(Opener a);
	void RemoveRowAdded(Opener a);
	void AddRowChanged(Opener a);
	void RemoveRowChanged(Opener a);
	void AddGroupChanged(LogLinesHandler a);
	void RemoveGroupChanged(LogLinesHandler a);
}
internal delegate void LogLinesHandler(System.Collections.Generic.IEnumerable<SelectionInfo> lines);
