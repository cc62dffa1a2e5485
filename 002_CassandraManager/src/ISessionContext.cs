/// <summary>
/// View item contract that loads one grid record, optionally with a document model. It then serves
/// the commands, text boxes, selections and lists for rows, columns, indexes, properties and
/// triggers. Each command comes back as its own StateModel. The selected column, index and trigger
/// are each a string getter paired with a Select method. The view mode is read and written as a
/// TableViewMode, and each notification is a matched Add and Remove subscription pair.
/// </summary>
internal interface ISessionContext : IViewItem {
	void Load(IGridRecord p0);

	void Load(IGridRecord p0, IDocumentModel p1);

	void ApplyValue(string p0, string p1);

	StateModel RefreshCommand();
	StateModel AddRowCommand();
	StateModel SaveCommand();
	StateModel CopyCommand();
	StateModel OpenInQueryCommand();
	
	StateModel DeleteRowsCommand();
	StateModel EditDataCommand();
	StateModel LoadDataCommand();
	/// <summary>
	/// RowLimitBox is a SingleValueBase that pairs with the ApplyRowLimitCommand that follows it.
	/// </summary>
	SingleValueBase RowLimitBox();
	StateModel ApplyRowLimitCommand();
	StateModel AddColumnCommand();
	StateModel EditColumnCommand();
	StateModel DeleteColumnCommand();
	StateModel AddIndexCommand();
	StateModel EditIndexCommand();
	StateModel DeleteIndexCommand();
	StateModel AddTriggerCommand();
	StateModel DeleteTriggerCommand();

	/// <summary>
	/// Every implementation must still supply the trigger commands and the Triggers list, even when
	/// SupportsTriggers returns false.
	/// </summary>
	bool SupportsTriggers();
	ObservableText SearchBox();
	ObservableText FilterBox();
	TableViewMode ViewMode();

	void SetViewMode(TableViewMode p0);

	bool IsEditing();

	System.Collections.Generic.IEnumerable<DisplayOptions> Columns();
	System.Collections.Generic.IEnumerable<string> TableNames();
	string SelectedColumn();

	void SelectColumn(string p0);

	string SelectedIndex();

	void SelectIndex(string p0);

	string SelectedTrigger();

	void SelectTrigger(string p0);

	System.Collections.Generic.IEnumerable<QualifiedName> Indexes();
	System.Collections.Generic.IEnumerable<PathInfo> Properties();
	System.Collections.Generic.IEnumerable<TriggerModel> Triggers();
	/// <summary>
	/// Grid exposes the IDataTableEditor, while Columns, Indexes, Properties and Triggers are plain
	/// enumerables.
	/// </summary>
	IDataTableEditor Grid();

	void AddModeChanged(StartHandler2 p0);

	void RemoveModeChanged(StartHandler2 p0);

	void AddProcessStep(ProcessStep p0);

	void RemoveProcessStep(ProcessStep p0);

	void AddPingHandler(PingHandler p0);

	void RemovePingHandler(PingHandler p0);

	void AddNotificationHandler(MessageHandler4 p0);

	void RemoveNotificationHandler(MessageHandler4 p0);

	void AddExportHandler(ExportHandler p0);

	void RemoveExportHandler(ExportHandler p0);

	void AddColumnChanged(ColumnChangedHandler p0);

	void RemoveColumnChanged(ColumnChangedHandler p0);

	void AddColumnRemoved(ColumnRemovedHandler p0);

	void RemoveColumnRemoved(ColumnRemovedHandler p0);

	void AddNameSelected(MessageHandler3 p0);

	void RemoveNameSelected(MessageHandler3 p0);

	void AddIndexAdded(IndexAddedHandler p0);

	void RemoveIndexAdded(IndexAddedHandler p0);

	void AddIndexRemoved(IndexRemovedHandler p0);

	void RemoveIndexRemoved(IndexRemovedHandler p0);

	void AddLogHandler(LogHandler2 p0);

	void RemoveLogHandler(LogHandler2 p0);

	void AddTriggerSelected(ItemAction p0);

	void RemoveTriggerSelected(ItemAction p0);

	void AddTextChanged(StringHandler p0);

	void RemoveTextChanged(StringHandler p0);

	void AddMessageHandler(MessageHandler p0);

	void RemoveMessageHandler(MessageHandler p0);
}
