/// <summary>
/// View item contract. Begin takes a document model and a grid record and returns a bool.
/// GetCurrentStep reports the step, and the close, cancel, step-back and continue states are
/// IOptionsSet values. File, delimiter, encoding, quote, header, sheet, table and column settings
/// come as ObservableText, ValueSource, BooleanItem and SingleValueBase values, and GetPreviewRows
/// returns a list of string lists. Each event has an Add method and a Remove method.
/// </summary>
internal interface IWorkspace2 : IViewItem {
	bool Begin(IDocumentModel p0, IGridRecord p1);

	void ApplyColumnEdit(string p0, string p1);

	IOptionsSet GetCloseState();
	IOptionsSet GetCancelState();
	IOptionsSet GetStepBackState();
	IOptionsSet GetContinueState();
	ExportSection GetCurrentStep();
	ExportFormat GetFileKind();

	void SetFileKind(ExportFormat p0);

	ObservableText GetFilePath();
	System.Collections.Generic.List<System.Collections.Generic.List<string>> GetPreviewRows();
	ValueSource GetDelimiterChoices();
	ValueSource GetEncodingChoices();
	ValueSource GetQuoteChoices();
	SingleValueBase GetHeaderRowIndex();
	BooleanItem GetHasHeaderRow();
	ObservableText GetNullText();
	ValueSource GetImportEncodingChoices();
	ValueSource GetSourceTable();
	SingleValueBase GetSkipRows();
	BooleanItem GetTrimValues();
	ObservableText GetTableName();
	System.Collections.Generic.IList<SessionContext> GetColumns();
	ValueSource GetSheetName();
	StateModel GetProgressSource();
	ValueSource GetColumnTypeChoices();
	BooleanItem GetCreateTable();
	System.Collections.Generic.IEnumerable<string> GetSheetNames();

	void AddStarted(Signal p0);

	void RemoveStarted(Signal p0);

	void AddConfigChanged(ConfigHandler p0);

	void RemoveConfigChanged(ConfigHandler p0);

	void AddStatus(StatusChangedHandler p0);

	void RemoveStatus(StatusChangedHandler p0);

	void AddClosed(Closer p0);

	void RemoveClosed(Closer p0);

	void AddColumnsChanged(ColumnsHandler p0);

	void RemoveColumnsChanged(ColumnsHandler p0);

	void AddCompleted(Completion p0);

	void RemoveCompleted(Completion p0);

	void AddPreviewChanged(PreviewHandler p0);

	void RemovePreviewChanged(PreviewHandler p0);

	void AddDetail(DetailHandler p0);

	void RemoveDetail(DetailHandler p0);
}
