/// <summary>
/// Step-by-step editor contract. Begin starts it with a DataSource and a string. CanContinue,
/// CanStepBack and IsFinished report on the step that GetCurrentStep returns. Settings are exposed
/// as ObservableText and BooleanItem values, with enumerable choices for keyspaces, tables, sheets,
/// encodings and consistency levels. IOptionsSet getters give the close, next, back, column and
/// progress states. Outcomes reach callers through paired Add and Remove subscriptions for path,
/// finished, cancelled, confirm, flag and text changes.
/// </summary>
internal interface IProjectEditor {
	void Begin(DataSource p0, string p1);
	void Reset();
	void SetFileName(string p0);
	void SetSheetName(string p0);

	bool CanContinue();

	bool CanStepBack();

	bool IsFinished();

	IOptionsSet GetCloseOptions();
	IOptionsSet GetNextOptions();
	IOptionsSet GetBackOptions();
	IOptionsSet GetColumnOptions();

	System.Collections.Generic.ICollection<string> SelectedColumns();

	System.Collections.Generic.ICollection<string> ExcludedColumns();

	ExportSection GetCurrentStep();
	ExportFormat GetFileKind();

	/// <summary>
	/// GetFileKind and SetFileKind read and write one ExportFormat value.
	/// </summary>
	void SetFileKind(ExportFormat p0);

	ObservableText GetFilePath();
	BooleanItem GetHasHeader();
	BooleanItem GetTrimValues();
	ObservableText GetDelimiter();

	ObservableText GetQuote();

	ObservableText GetEscape();
	BooleanItem GetSkipEmpty();
	ObservableText GetEncoding();
	ObservableText GetDateFormat();
	ObservableText GetNullText();
	BooleanItem GetIgnoreErrors();
	BooleanItem GetTruncate();
	ObservableText GetBatchSize();
	ObservableText GetKeyspace();

	System.Collections.Generic.IEnumerable<string> Keyspaces();

	ObservableText GetTable();

	System.Collections.Generic.IEnumerable<string> Tables();

	BooleanItem GetCreateTable();
	ObservableText GetConsistency();
	ObservableText GetTtl();
	BooleanItem GetUseTimestamp();
	BooleanItem GetUseBatch();
	BooleanItem GetUnlogged();
	BooleanItem GetAsync();
	ObservableText GetConcurrency();

	ObservableText GetSheet();

	System.Collections.Generic.IEnumerable<string> Sheets();

	System.Collections.Generic.IEnumerable<string> Encodings();

	System.Collections.Generic.IEnumerable<string> ConsistencyLevels();

	ObservableText GetProgressText();
	IOptionsSet GetProgressOptions();

	void AddPathChanged(PathNotifier p0);

	void RemovePathChanged(PathNotifier p0);

	/// <summary>
	/// AddFinished and AddCancelled share the DoneHandler type, so one handler method can be
	/// attached to both outcomes.
	/// </summary>
	void AddFinished(DoneHandler p0);

	void RemoveFinished(DoneHandler p0);

	void AddCancelled(DoneHandler p0);

	void RemoveCancelled(DoneHandler p0);

	void AddConfirm(ConfirmHandler p0);

	void RemoveConfirm(ConfirmHandler p0);

	void AddFlagChanged(FlagChangedHandler p0);

	void RemoveFlagChanged(FlagChangedHandler p0);

	void AddTextChanged(TextChangedHandler p0);

	void RemoveTextChanged(TextChangedHandler p0);
}
