/*
 * Edits one table's schema and rows, either for an existing table (editing mode) or for a new one
 * that is not yet created. The constructor binds every command to a handler, and Load sets the
 * record and session, restores the view mode from per-session history, then has Reload rebuild the
 * property, column, index and trigger lists from the record state. In editing mode each schema
 * change is first sent through the session as statements and only then applied to the record state
 * and the local lists, after which an event is raised; for a new table only the local state
 * changes and the key lists are recomputed. Data mode runs a background query whose result is
 * applied on the caller's synchronization context, and grid edits come back through the IRowFilter
 * and IRowCopier members. UpdateCommands recomputes command visibility and enablement after each
 * state change.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

internal sealed partial class TableEditor : CommandBase2, ISessionContext, IViewItem, IRowFilter, IRowCopier
{
	/// <summary>
	/// Bound to _resettable.Reset; exposed through RefreshCommand.
	/// </summary>
	private readonly StateModel _refreshCommand;
	private IDataTableEditor _grid;
	private StateModel _createCommand;
	private StateModel _saveCommand;
	private StateModel _copyCommand;
	private StateModel _openInQueryCommand;
	private readonly StateModel _deleteRowsCommand;
	private readonly StateModel _editDataCommand;
	private StateModel _loadDataCommand;
	private StateModel _cancelLoadCommand;
	private StateModel _addColumnCommand;
	private StateModel _editColumnCommand;
	private StateModel _deleteColumnCommand;
	private StateModel _addIndexCommand;
	private StateModel _editIndexCommand;
	private StateModel _deleteIndexCommand;
	private readonly StateModel _addTriggerCommand;
	private readonly StateModel _deleteTriggerCommand;
	private SingleValueBase _rowLimitBox;
	private ObservableText _nameBox;
	private ObservableText _filterBox;
	private StartHandler2 _modeChanged;
	private PingHandler _loadStarted;
	private MessageHandler4 _loadCompleted;
	private ProcessStep _reloaded;
	private ExportHandler _columnAdded;
	private ColumnChangedHandler _columnChanged;
	private ColumnRemovedHandler _columnRemoved;
	private MessageHandler3 _selectedColumnChanged;
	private IndexAddedHandler _indexAdded;
	private IndexRemovedHandler _indexRemoved;
	private LogHandler2 _selectedIndexChanged;
	private ItemAction _triggerAdded;
	private StringHandler _triggerRemoved;
	private MessageHandler _selectedTriggerChanged;
	private readonly AppConfig _config;
	private readonly IDocumentController _documents;
	private readonly IRowExporter _columnDialogs;
	private readonly IRecordSink _recordSink;
	private readonly IErrorReporter _errors;
	private readonly IKeyedLookup _prompts;
	private readonly IWorkspaceOps _workspace;
	private readonly IResettable _resettable;
	private readonly FileCommandSink _commandSink;
	private readonly ActionBase _queryAction;
	private readonly IBagHandler _dataEditor;
	/// <summary>
	/// The table being edited. Create replaces it with a fresh cursor once a new table exists on
	/// the server.
	/// </summary>
	private IGridRecord _record;
	private SessionNode _session;
	/// <summary>
	/// True when the record is an existing table: Load(record) and a successful Create set it, and
	/// Load(record, model) clears it. Most handlers either send statements to the server or only
	/// change local state, depending on this flag.
	/// </summary>
	private bool _isEditing;
	/// <summary>
	/// Mirrors the record state's handler list in the same order. UpdateColumn and DeleteColumn use
	/// one index for both lists, so the two must be changed together.
	/// </summary>
	private readonly List<DisplayOptions> _columns;
	/// <summary>
	/// When the record has key names, the first entry is a synthetic one under a fixed name;
	/// UpdateCommands keeps the edit and delete commands disabled for it.
	/// </summary>
	private readonly List<QualifiedName> _indexes;
	private readonly List<TriggerModel> _triggers;
	private readonly List<PathInfo> _properties;
	private TableViewMode _viewMode;
	/// <summary>
	/// False means the grid rows are stale, so the next switch to Data mode reloads them.
	/// </summary>
	private bool _dataLoaded;
	/// <summary>
	/// Non-null only while a load is running. UpdateCommands uses it to disable commands, and
	/// OnDataLoaded accepts a result only from the executor still stored here.
	/// </summary>
	private QueryExecutor _executor;
	private string _selectedColumn;
	private string _selectedIndex;
	private string _selectedTrigger;
	/// <summary>
	/// Null until a load completes. BuildInsert, BuildUpdate, BuildWhereClause and the IRowCopier
	/// members read its columns.
	/// </summary>
	private DataTable _dataTable;
	/// <summary>
	/// Reentrancy guard for the IRowFilter members: while one runs, any nested call returns at once
	/// without touching the server.
	/// </summary>
	private int _busyCount;
	private CancellationTokenSource _loadCancellation;

	public TableEditor(AppConfig config, IDocumentController documents, IDataTableEditor grid, IRowExporter columnDialogs, IRecordSink recordSink, IErrorReporter errors, IKeyedLookup prompts, IWorkspaceOps workspace, IResettable resettable, FileCommandSink commandSink, ActionBase queryAction, IBagHandler dataEditor)
	{
		if (config == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719769));
		}
		if (documents == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719746));
		}
		if (grid == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719759));
		}
		if (columnDialogs == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719736));
		}
		if (errors == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719717));
		}
		if (prompts == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719726));
		}
		if (workspace == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719707));
		}
		if (resettable == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719684));
		}
		if (commandSink == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719665));
		}
		_config = config;
		_documents = documents;
		_grid = grid;
		// Hands this editor to the grid through both registration calls before the remaining
		// dependencies are stored.
		Grid().AddGrid(this);
		Grid().AddLookup(this);
		_columnDialogs = columnDialogs;
		_recordSink = recordSink;
		_errors = errors;
		_prompts = prompts;
		_workspace = workspace;
		_resettable = resettable;
		_commandSink = commandSink;
		_queryAction = queryAction ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719674));
		_dataEditor = dataEditor ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324719655));
		// ExecuteCore later removes a new DropHandler built on the same target and method.
		_documents.AddDropHandler(new DropHandler(OnDocumentChanged));
		Grid().GetCellOptions().SetVisible(false);
		_refreshCommand = new StateModel(new StopHandler(() =>
		{
			_resettable.Reset();
		}));
		_saveCommand = new StateModel(new StopHandler(Save));
		_createCommand = new StateModel(new StopHandler(() => Create()));
		_copyCommand = new StateModel(new StopHandler(Copy));
		_openInQueryCommand = new StateModel(new StopHandler(OpenInQuery));
		// Asks for confirmation naming the table, then sends one statement built from the quoted
		// table name. On failure the error is reported and nothing else changes. On success the
		// rows are reloaded right away in Data mode; in any other mode they are only marked stale.
		_deleteRowsCommand = new StateModel(new StopHandler(() =>
		{
			if (!_prompts.Confirm(EmbeddedStringTable.GetString(1324719875) + _record.GetName() + EmbeddedStringTable.GetString(1324716242)))
			{
				return;
			}
			try
			{
				_session.SelectKeyspace(EmbeddedStringTable.GetString(1324716162) + CqlText.QuoteString(_record.GetName()));
			}
			catch (Exception ex)
			{
				_errors.ReportError(ex.Message);
				return;
			}
			if (_viewMode == TableViewMode.Data)
			{
				LoadData();
				return;
			}
			_dataLoaded = false;
		}));
		_editDataCommand = new StateModel(new StopHandler(EditData));
		_addColumnCommand = new StateModel(new StopHandler(AddColumn));
		_editColumnCommand = new StateModel(new StopHandler(EditColumn));
		_deleteColumnCommand = new StateModel(new StopHandler(DeleteColumn));
		_addIndexCommand = new StateModel(new StopHandler(AddIndex));
		_editIndexCommand = new StateModel(new StopHandler(EditIndex));
		_deleteIndexCommand = new StateModel(new StopHandler(DeleteIndex));
		_addTriggerCommand = new StateModel(new StopHandler(AddTrigger));
		_deleteTriggerCommand = new StateModel(new StopHandler(DeleteTrigger));
		_loadDataCommand = new StateModel(new StopHandler(LoadData));
		_cancelLoadCommand = new StateModel(new StopHandler(CancelLoad));
		// Default row limit of 1000. LoadData appends this value to its query, and SaveViewState
		// stores it per table.
		_rowLimitBox = new SingleValueBase(1000);
		_nameBox = new ObservableText();
		// For a new table, typing in the name box renames the record state. In editing mode the
		// text is ignored, and UpdateCommands also makes the box read-only there.
		SearchBox().Subscribe(new Callback<string>((string text) =>
		{
			if (_isEditing)
			{
				return;
			}
			_record.GetRecordState().SetName(text);
			UpdateCommands();
		}));
		_filterBox = new ObservableText();
		// Read-only box; UpdateFilter fills it with the script generated from the record state.
		FilterBox().SetLocked(true);
		_viewMode = TableViewMode.Properties;
		_columns = new List<DisplayOptions>();
		_indexes = new List<QualifiedName>();
		_triggers = new List<TriggerModel>();
		_properties = new List<PathInfo>();
	}

	/// <summary>
	/// Opens an existing table in editing mode, using the record's own model as the session.
	/// </summary>
	public void Load(IGridRecord record)
	{
		Load(record, record.GetModel(), true);
	}

	/// <summary>
	/// Starts a new table inside the given model, so the editor is not in editing mode.
	/// </summary>
	public void Load(IGridRecord record, IDocumentModel model)
	{
		Load(record, model, false);
	}

	/// <summary>
	/// Finds the option holder whose name matches and stores the text locally first; in editing
	/// mode it then sends the matching constraint statement. If no holder matches, holder is null
	/// and the resulting exception is reported like a failed statement. The commands are refreshed
	/// in every case.
	/// </summary>
	public void ApplyValue(string name, string value)
	{
		try
		{
			ValueHolderBase holder = _record.GetRecordState().Select(_session.GetOptions()).FirstOrDefault(item => item.GetName() == name);
			holder.SetText(value);
			if (_isEditing)
			{
				ExecuteScript(CreateScriptBuilder().FormatConstraint(_record, holder));
			}
		}
		catch (Exception ex)
		{
			_errors.ReportError(ex.Message);
		}
		UpdateCommands();
	}

	public StateModel RefreshCommand()
	{
		return _refreshCommand;
	}

	/// <summary>
	/// Returns null for a table that does not exist yet.
	/// </summary>
	public override LinkDefinition GetTheme()
	{
		if (!_isEditing)
		{
			return null;
		}
		return TreeEntry.FromBagItem(GetTitle(), _record);
	}

	/// <summary>
	/// Lets the command go ahead at once for an existing table, or for a new table with no columns.
	/// Otherwise it asks the user: Yes runs Create and goes ahead only if creation succeeded,
	/// Cancel blocks, and No goes ahead without creating anything.
	/// </summary>
	protected override bool CanExecuteCore()
	{
		if (_isEditing || _record.GetRecordState().GetHandlers().GetCount() == 0)
		{
			return true;
		}
		bool result = true;
		switch (_prompts.Ask(EmbeddedStringTable.GetString(1324719632)))
		{
			case PromptResult.Yes:
				result = Create();
				break;
			case PromptResult.Cancel:
				result = false;
				break;
			case PromptResult.No:
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}
		return result;
	}

	/// <summary>
	/// Stores the row limit and view mode for this table, then stops listening for document
	/// changes.
	/// </summary>
	protected override void ExecuteCore()
	{
		SaveViewState();
		_documents.RemoveDropHandler(new DropHandler(OnDocumentChanged));
	}

	protected override string GetSubtitleCore()
	{
		return NodeHelpers.BuildDescription(GetRowBase());
	}

	/// <summary>
	/// Sends one statement per row, built from the quoted table name and BuildWhereClause. Only
	/// rows whose statement succeeded are deleted from the DataTable, and AcceptChanges drops them
	/// from the table instead of leaving them as pending deletions. Errors from Delete or
	/// AcceptChanges are swallowed.
	/// </summary>
	void IRowFilter.SetRows(IEnumerable<DataRow> rows)
	{
		if (_busyCount != 0)
		{
			return;
		}
		_busyCount++;
		List<DataRow> deleted = new List<DataRow>();
		try
		{
			foreach (DataRow row in rows)
			{
				string cql = EmbeddedStringTable.GetString(1324720115) + CqlText.QuoteString(_record.GetName()) + EmbeddedStringTable.GetString(1324723883) + BuildWhereClause(row);
				try
				{
					_record.GetModel().SelectKeyspace(cql);
					deleted.Add(row);
				}
				catch (Exception ex)
				{
					_errors.ReportError(ex.Message);
				}
			}
		}
		finally
		{
			foreach (DataRow row in deleted)
			{
				try
				{
					row.Delete();
					row.AcceptChanges();
				}
				catch (Exception)
				{
				}
			}
			_busyCount--;
		}
	}

	/// <summary>
	/// Writes an inserted row (isNew) or an edited row to the server. It returns false while
	/// another row call is running, when no column produced any text to write, or when the
	/// statement fails; true tells the caller the row was stored.
	/// </summary>
	bool IRowFilter.Matches(DataRow row, bool isNew)
	{
		if (_busyCount != 0)
		{
			return false;
		}
		_busyCount++;
		try
		{
			string cql = isNew ? BuildInsert(row) : BuildUpdate(row);
			if (cql.Length == 0)
			{
				_errors.ReportError(EmbeddedStringTable.GetString(1324720100));
				return false;
			}
			try
			{
				_record.GetModel().SelectKeyspace(cql);
			}
			catch (Exception ex)
			{
				_errors.ReportError(ex.Message);
				return false;
			}
		}
		finally
		{
			_busyCount--;
		}
		return true;
	}

	/// <summary>
	/// The record and session must be set before RestoreViewMode, because GetViewState reads the
	/// cluster, session and table names.
	/// </summary>
	private void Load(IGridRecord record, IDocumentModel model, bool isEditing)
	{
		_record = record;
		_isEditing = isEditing;
		_session = (SessionNode)model;
		RestoreViewMode();
		Reload();
		UpdateCommands();
		base.Reset();
	}

	/// <summary>
	/// In editing mode the configured recent mode wins, unless it is UseRecent, in which case the
	/// mode saved for this table is used. For example, setting UseRecent with a stored Indexes mode
	/// opens the Indexes view. A new table always opens on Properties.
	/// </summary>
	private void RestoreViewMode()
	{
		RecentItemsSettings2 settings = _documents.GetSearchOptions().Histories();
		ExportSettings state = GetViewState();
		RowLimitBox().SetValue(state.GetLimit());
		ObjectSection section;
		if (_isEditing)
		{
			section = settings.RecentMode() == ObjectSection.UseRecent ? state.GetMode() : settings.RecentMode();
		}
		else
		{
			section = ObjectSection.Properties;
		}
		switch (section)
		{
			case ObjectSection.Properties:
				_viewMode = TableViewMode.Properties;
				return;
			case ObjectSection.Columns:
				_viewMode = TableViewMode.Columns;
				return;
			case ObjectSection.Indexes:
				_viewMode = TableViewMode.Indexes;
				return;
			case ObjectSection.Triggers:
				_viewMode = TableViewMode.Triggers;
				return;
			case ObjectSection.Data:
				_viewMode = TableViewMode.Data;
				return;
			case ObjectSection.CQL:
				_viewMode = TableViewMode.Cql;
				return;
			case ObjectSection.UseRecent:
				_viewMode = TableViewMode.Properties;
				return;
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// History is keyed by cluster name and session name, then by table name. A table seen for the
	/// first time gets an entry whose limit comes from MaxRecentCount and whose mode is the
	/// configured recent mode, or Properties when that mode is UseRecent.
	/// </summary>
	private ExportSettings GetViewState()
	{
		EntryList entries = _documents.GetSearchOptions().Histories().Store().GetOrAdd(_session.GetCluster().GetName(), _session.GetName());
		ExportSettings state = entries.FindEntry(_record.GetName());
		if (state == null)
		{
			RecentItemsSettings2 settings = _documents.GetSearchOptions().Histories();
			state = new ExportSettings();
			state.SetProfileName(_record.GetName());
			state.SetLimit(settings.MaxRecentCount());
			state.SetMode(settings.RecentMode() != ObjectSection.UseRecent ? settings.RecentMode() : ObjectSection.Properties);
			entries.AddOrReplace(state);
		}
		return state;
	}

	/// <summary>
	/// Each TableViewMode maps to the ObjectSection of the same meaning; this is the reverse of
	/// RestoreViewMode.
	/// </summary>
	private void SaveViewState()
	{
		ExportSettings state = GetViewState();
		state.SetLimit(RowLimitBox().GetValue());
		switch (_viewMode)
		{
			case TableViewMode.Properties:
				state.SetMode(ObjectSection.Properties);
				return;
			case TableViewMode.Columns:
				state.SetMode(ObjectSection.Columns);
				return;
			case TableViewMode.Indexes:
				state.SetMode(ObjectSection.Indexes);
				return;
			case TableViewMode.Triggers:
				state.SetMode(ObjectSection.Triggers);
				return;
			case TableViewMode.Data:
				state.SetMode(ObjectSection.Data);
				return;
			case TableViewMode.Cql:
				state.SetMode(ObjectSection.CQL);
				return;
			default:
				throw new ArgumentOutOfRangeException();
		}
	}

	/// <summary>
	/// Runs the creation script built from the record state, then reads the definition back by
	/// name. Any failure is reported and returns false, and the editor stays in new-table mode. On
	/// success the editor switches to a cursor over the real table, enters editing mode, reloads,
	/// and raises the reloaded event before handing the record to the record sink.
	/// </summary>
	private bool Create()
	{
		ClientOptions definition;
		try
		{
			ExecuteScript(CreateScriptBuilder().BuildScript(_record.GetRecordState()));
			definition = _session.LookupSession(_record.GetRecordState().GetName());
		}
		catch (Exception ex)
		{
			_errors.ReportError(ex.Message);
			return false;
		}
		_record = _documents.CreateCursor(_session, definition);
		_isEditing = true;
		Reload();
		UpdateCommands();
		_reloaded?.Invoke();
		_recordSink.AddTo(_record, this);
		return true;
	}

	/// <summary>
	/// Compares the local record state with the definition read from the server. If they differ,
	/// the server value is assigned to the record and schema and content documents are opened for
	/// it; otherwise the editor reloads from the record.
	/// </summary>
	private void Save()
	{
		try
		{
			ClientOptions current = _session.LookupSession(_record.GetName());
			if (!_record.GetRecordState().IsEquivalentTo(current))
			{
				_session.AssignSessionValue(_record, current);
				((IProjectExplorer)_documents).AddFiles(new DocumentContext[]
				{
					new DocumentContext(_record, DocumentSettings.Schema),
					new DocumentContext(_record, DocumentSettings.Content)
				});
			}
			else
			{
				Reload();
				_reloaded?.Invoke();
			}
		}
		catch (Exception ex)
		{
			_errors.ReportError(ex.Message);
		}
		finally
		{
			UpdateCommands();
		}
	}

	/// <summary>
	/// Marks the rows stale first, so that outside Data mode the next SetViewMode(Data) reloads
	/// them.
	/// </summary>
	private void Reload()
	{
		_dataLoaded = false;
		UpdateTitle();
		LoadProperties();
		LoadColumns();
		LoadIndexes();
		LoadTriggers();
		UpdateFilter();
		if (_viewMode == TableViewMode.Data)
		{
			LoadData();
		}
	}

	private void UpdateTitle()
	{
		// The title shows the session and table names when editing, or the session name with a
		// fixed suffix for a new table.
		SetTag(_isEditing ? _session.GetName() + EmbeddedStringTable.GetString(1324673714) + _record.GetName() : _session.GetName() + EmbeddedStringTable.GetString(1324720094));
	}

	private void LoadProperties()
	{
		SearchBox().SetValue(_record.GetName());
		_properties.Clear();
		foreach (ValueHolderBase holder in _record.GetRecordState().Select(_session.GetOptions()))
		{
			// The flag records whether the option holder is a TypedValue.
			bool isTyped = holder is TypedValue;
			_properties.Add(new PathInfo(holder.GetName(), holder.GetText(), isTyped));
		}
	}

	private void LoadColumns()
	{
		_columns.Clear();
		bool found = false;
		// For each column, AllowResize marks membership in the record's key names and ShowFooter
		// marks membership in its key entries; UpdatePrimaryKey reads these flags back.
		foreach (ItemValue value in _record.GetRecordState().GetHandlers())
		{
			DisplayOptions column = ToDisplayOptions(value);
			column.SetAllowResize(_record.GetRecordState().GetFilters().GetNames().IndexOf(value.GetName()) != -1);
			column.SetShowFooter(_record.GetRecordState().GetFilters().GetEntries().Find(value.GetName()) != null);
			_columns.Add(column);
			if (value.GetName() == _selectedColumn)
			{
				found = true;
			}
		}
		// The column selection survives a reload if the column still exists; otherwise it moves to
		// the first column, or to null when there are none.
		if (!found)
		{
			_selectedColumn = _columns.Count != 0 ? _columns[0].GetTitle() : null;
		}
	}

	private void LoadIndexes()
	{
		_indexes.Clear();
		// The synthetic entry carries the key names rendered as text. The selection always resets
		// to the first entry, or to null when the list is empty.
		if (_record.GetRecordState().GetFilters().GetNames().Count != 0)
		{
			_indexes.Add(new QualifiedName(EmbeddedStringTable.GetString(1324720049), _record.GetRecordState().GetFilters().ToText()));
		}
		foreach (FilterRule rule in _record.GetRecordState().GetRules())
		{
			_indexes.Add(ToQualifiedName(rule));
		}
		_selectedIndex = _indexes.Count != 0 ? _indexes[0].First() : null;
	}

	private void LoadTriggers()
	{
		_triggers.Clear();
		// Without trigger support the list stays empty.
		if (!SupportsTriggers())
		{
			return;
		}
		foreach (StringToken token in _record.GetRecordState().GetBindings())
		{
			_triggers.Add(ToTrigger(token));
		}
		_selectedTrigger = _triggers.Count != 0 ? _triggers[0].GetName() : null;
	}

	private void LoadData()
	{
		// A fresh token source per load, so cancelling an earlier load cannot stop this one. The
		// previous source is cancelled before it is replaced, so an earlier load's result is dropped.
		_loadCancellation?.Cancel();
		_loadCancellation = new CancellationTokenSource();
		// The query is built from the quoted table name and the current row limit, so a new limit
		// takes effect on the next load.
		string cql = EmbeddedStringTable.GetString(1324670487) + CqlText.QuoteIdentifier(_record.GetName()) + EmbeddedStringTable.GetString(1324720035) + RowLimitBox().GetValue().ToString();
		_executor = new QueryExecutor(_session, _session.GetSessionHandle(), cql, _loadCancellation.Token);
		// Cleared until OnDataLoaded stores the new result, so row writes never use the columns of
		// a previous load.
		_dataTable = null;
		// The task is created but not started, so the continuation and the UI updates are in place
		// before the query runs.
		Task<QueryExecutor> task = new Task<QueryExecutor>(new Func<QueryExecutor>(_executor.Execute));
		// Posts OnDataLoaded back to the calling context, so LoadData must be called from a thread
		// that has a synchronization context.
		TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
		task.ContinueWith(new Action<Task<QueryExecutor>>(OnDataLoaded), scheduler);
		UpdateCommands();
		_loadStarted?.Invoke();
		Grid().ClearRows();
		task.Start();
	}

	private string BuildInsert(DataRow row)
	{
		StringBuilder names = new StringBuilder();
		StringBuilder values = new StringBuilder();
		bool first = true;
		// The first DataTable column is never written. Any other column is skipped when it holds
		// DBNull or formats to empty text. For example, with columns (a, id, name) and name null,
		// only id is inserted. An empty result is returned when nothing is left.
		foreach (DataColumn column in _dataTable.Columns)
		{
			if (first)
			{
				first = false;
			}
			else
			{
				object value = row[column.ColumnName];
				if (!(value is DBNull))
				{
					string text = RowSetConverter.FormatValue(value, column);
					if (!(text == string.Empty))
					{
						if (names.Length != 0)
						{
							names.Append(EmbeddedStringTable.GetString(1324673739));
							values.Append(EmbeddedStringTable.GetString(1324673739));
						}
						names.Append(CqlText.QuoteString(column.ColumnName));
						values.Append(text);
					}
				}
			}
		}
		if (names.Length == 0)
		{
			return string.Empty;
		}
		return EmbeddedStringTable.GetString(1324722415) + CqlText.QuoteString(_record.GetName()) + EmbeddedStringTable.GetString(1324673722) + names.ToString() + EmbeddedStringTable.GetString(1324720017) + values.ToString() + EmbeddedStringTable.GetString(1324673698);
	}

	private string BuildUpdate(DataRow row)
	{
		StringBuilder assignments = new StringBuilder();
		bool first = true;
		// As in BuildInsert the first column is skipped. Only columns whose formatted original and
		// current values differ are assigned, each on its own line, and the row is matched through
		// BuildWhereClause. A row with no changed column yields an empty string.
		foreach (DataColumn column in _dataTable.Columns)
		{
			if (first)
			{
				first = false;
			}
			else
			{
				string original = RowSetConverter.FormatValue(row[column.ColumnName, DataRowVersion.Original], column);
				string current = RowSetConverter.FormatValue(row[column.ColumnName], column);
				if (original != current)
				{
					if (assignments.Length != 0)
					{
						assignments.Append(',');
					}
					assignments.AppendLine(CqlText.QuoteString(column.ColumnName) + EmbeddedStringTable.GetString(1324723941) + current);
				}
			}
		}
		if (assignments.Length == 0)
		{
			return string.Empty;
		}
		return EmbeddedStringTable.GetString(1324723889) + CqlText.QuoteString(_record.GetName()) + EmbeddedStringTable.GetString(1324720000) + assignments.ToString() + EmbeddedStringTable.GetString(1324720014) + BuildWhereClause(row);
	}

	private string BuildWhereClause(DataRow row)
	{
		// Key columns come from the key names first and then the key entries, each compared with
		// its current value. If both lists are empty the clause is empty.
		List<string> keys = new List<string>(_record.GetRecordState().GetFilters().GetNames());
		keys.AddRange(((IEnumerable<LabeledItem>)_record.GetRecordState().GetFilters().GetEntries()).Select(item => item.GetName()));
		string clause = string.Empty;
		foreach (string key in keys)
		{
			if (clause.Length != 0)
			{
				clause += EmbeddedStringTable.GetString(1324723909);
			}
			DataColumn column = _dataTable.Columns[key];
			object value = row[key, DataRowVersion.Current];
			clause = string.Concat(clause, CqlText.QuoteString(key), EmbeddedStringTable.GetString(1324731086), RowSetConverter.FormatValue(value, column));
		}
		return clause;
	}

	private void UpdateFilter()
	{
		// Shows the same creation script that Create would run for the current state.
		FilterBox().SetValue(CreateScriptBuilder().BuildScript(_record.GetRecordState()).Build());
	}

	/// <summary>
	/// Clearing _executor makes OnDataLoaded drop the cancelled query's result even if the query
	/// still completes. Listeners receive a fixed message instead of an empty one.
	/// </summary>
	private void CancelLoad()
	{
		if (_executor == null)
		{
			return;
		}
		_loadCancellation.Cancel();
		_executor = null;
		UpdateCommands();
		_loadCompleted?.Invoke(EmbeddedStringTable.GetString(1324719998));
	}

	/// <summary>
	/// Each group of commands is visible only in its own view mode. In Data mode on an existing
	/// table while a load is running, the load, copy and delete-rows commands are disabled and only
	/// the command returned by ApplyRowLimitCommand is enabled. Deleting a column of an existing
	/// table needs at least two columns.
	/// </summary>
	private void UpdateCommands()
	{
		SearchBox().SetEditable(!_isEditing);
		SaveCommand().SetVisible(_isEditing);
		SaveCommand().SetEnabled(_isEditing && _executor == null);
		AddRowCommand().SetVisible(!_isEditing);
		AddRowCommand().SetEnabled(!_isEditing && !SearchBox().IsEmpty() && _columns.Count != 0);
		bool dataMode = _viewMode == TableViewMode.Data;
		LoadDataCommand().SetVisible(dataMode);
		LoadDataCommand().SetEnabled(dataMode && _executor == null);
		ApplyRowLimitCommand().SetVisible(dataMode);
		ApplyRowLimitCommand().SetEnabled(dataMode && _executor != null);
		RowLimitBox().SetVisible(dataMode);
		RowLimitBox().SetEditable(dataMode);
		CopyCommand().SetVisible(dataMode);
		CopyCommand().SetEnabled(dataMode && _executor == null);
		OpenInQueryCommand().SetVisible(dataMode);
		OpenInQueryCommand().SetEnabled(dataMode);
		DeleteRowsCommand().SetVisible(dataMode && _isEditing);
		DeleteRowsCommand().SetEnabled(dataMode && _isEditing && _executor == null);
		EditDataCommand().SetVisible(dataMode && _isEditing);
		EditDataCommand().SetEnabled(dataMode && _isEditing);
		bool columnsMode = _viewMode == TableViewMode.Columns;
		AddColumnCommand().SetVisible(columnsMode);
		AddColumnCommand().SetEnabled(columnsMode);
		EditColumnCommand().SetVisible(columnsMode);
		EditColumnCommand().SetEnabled(columnsMode && _selectedColumn != null);
		DeleteColumnCommand().SetVisible(columnsMode);
		DeleteColumnCommand().SetEnabled(columnsMode && _selectedColumn != null && (!_isEditing || _columns.Count > 1));
		bool indexesMode = _viewMode == TableViewMode.Indexes;
		AddIndexCommand().SetVisible(indexesMode);
		AddIndexCommand().SetEnabled(indexesMode && _columns.Count != 0);
		EditIndexCommand().SetVisible(indexesMode);
		EditIndexCommand().SetEnabled(indexesMode && _selectedIndex != null && _selectedIndex != EmbeddedStringTable.GetString(1324720049));
		DeleteIndexCommand().SetVisible(indexesMode);
		DeleteIndexCommand().SetEnabled(EditIndexCommand().IsEnabled());
		bool triggersMode = _viewMode == TableViewMode.Triggers;
		AddTriggerCommand().SetVisible(triggersMode);
		AddTriggerCommand().SetEnabled(triggersMode && SupportsTriggers());
		DeleteTriggerCommand().SetVisible(triggersMode);
		DeleteTriggerCommand().SetEnabled(AddTriggerCommand().IsEnabled() && _selectedTrigger != null);
	}

	private void AddColumn()
	{
		// Picks the first free numbered default name: if the names with suffixes 1 and 2 exist,
		// the new column gets suffix 3.
		int number = 1;
		for (; FindColumn(EmbeddedStringTable.GetString(1324719959) + number.ToString()) != -1; number++)
		{
		}
		DisplayOptions column = new DisplayOptions(EmbeddedStringTable.GetString(1324719959) + number.ToString());
		column.SetSubtitle(EmbeddedStringTable.GetString(1324676228));
		// The first column of an empty table is flagged as a key name.
		column.SetAllowResize(_columns.Count == 0);
		_columnDialogs.ApplyRecord(_record, column, !_isEditing, new ColumnDialogCallback((DisplayOptions added) => InsertColumn(added)));
	}

	/// <summary>
	/// Rejects a duplicate title. In editing mode the statement runs before any local change, so a
	/// failure leaves the record state and _columns untouched. A new table then has its key lists
	/// recomputed, while for an existing table the rows are marked stale.
	/// </summary>
	private bool InsertColumn(DisplayOptions column)
	{
		if (_columns.Find(item => item.GetTitle() == column.GetTitle()) != null)
		{
			_errors.ReportError(EmbeddedStringTable.GetString(1324719938) + column.GetTitle() + EmbeddedStringTable.GetString(1324670666));
			return false;
		}
		try
		{
			ItemValue value = ToItemValue(column);
			if (_isEditing)
			{
				ExecuteScript(CreateScriptBuilder().FormatIndexColumn(_record, value));
			}
			_record.GetRecordState().GetHandlers().Add(value);
		}
		catch (Exception ex)
		{
			_errors.ReportError(ex.Message);
			return false;
		}
		_columns.Add(column);
		_columnAdded.Invoke(column);
		SelectColumn(column.GetTitle());
		if (!_isEditing)
		{
			UpdatePrimaryKey();
		}
		else
		{
			_dataLoaded = false;
		}
		UpdateCommands();
		return true;
	}

	private void EditColumn()
	{
		int index = FindColumn(_selectedColumn);
		DisplayOptions column = _columns[index];
		// The dialog passes its result to UpdateColumn together with the column that was selected
		// when it opened.
		_columnDialogs.RevertRecord(_record, column, !_isEditing, new ColumnDialogCallback((DisplayOptions changed) => UpdateColumn(column, changed)));
	}

	private bool UpdateColumn(DisplayOptions original, DisplayOptions changed)
	{
		// The collision check applies only when the title changes, so saving a column under its
		// own name passes.
		if (changed.GetTitle() != original.GetTitle() && FindColumn(changed.GetTitle()) != -1)
		{
			_errors.ReportError(EmbeddedStringTable.GetString(1324719938) + changed.GetTitle() + EmbeddedStringTable.GetString(1324670666));
			return false;
		}
		int index = FindColumn(original.GetTitle());
		try
		{
			ItemValue value = ToItemValue(changed);
			if (_isEditing)
			{
				ExecuteScript(CreateScriptBuilder().FormatColumnDescriptor(_record, value));
			}
			// The same position is replaced in the record's handler list and in _columns, which
			// keeps the two in step.
			_record.GetRecordState().GetHandlers()[index] = value;
		}
		catch (Exception ex)
		{
			_errors.ReportError(ex.Message);
			return false;
		}
		_columns[index] = changed;
		_columnChanged.Invoke(changed, original.GetTitle());
		SelectColumn(changed.GetTitle());
		if (!_isEditing)
		{
			UpdatePrimaryKey();
		}
		else
		{
			_dataLoaded = false;
		}
		UpdateCommands();
		return true;
	}

	/// <summary>
	/// Runs only after an explicit Yes. In editing mode a failed statement aborts before any local
	/// change.
	/// </summary>
	private void DeleteColumn()
	{
		if (_prompts.Ask(EmbeddedStringTable.GetString(1324735191) + _selectedColumn + EmbeddedStringTable.GetString(1324719923)) != PromptResult.Yes)
		{
			return;
		}
		int index = FindColumn(_selectedColumn);
		DisplayOptions column = _columns[index];
		if (_isEditing)
		{
			try
			{
				ExecuteScript(CreateScriptBuilder().FormatNameAndTarget(_record, column.GetTitle()));
			}
			catch (Exception ex)
			{
				_errors.ReportError(ex.Message);
				return;
			}
		}
		_record.GetRecordState().GetHandlers().RemoveAt(index);
		_columns.RemoveAt(index);
		_columnRemoved.Invoke(column);
		// The selection moves to the column that takes the removed position, otherwise to the new
		// last column, otherwise to none. For example, removing the third of three columns selects
		// the second.
		if (_columns.Count > index)
		{
			SelectColumn(_columns[index].GetTitle());
		}
		else if (_columns.Count != 0)
		{
			SelectColumn(_columns[_columns.Count - 1].GetTitle());
		}
		else
		{
			SelectColumn(null);
		}
		if (!_isEditing)
		{
			UpdatePrimaryKey();
		}
		else
		{
			_dataLoaded = false;
		}
		UpdateCommands();
	}

	/// <summary>
	/// Returns -1 when no column has that title.
	/// </summary>
	private int FindColumn(string name)
	{
		return _columns.FindIndex(item => item.GetTitle() == name);
	}

	private void DeleteIndex()
	{
		if (_prompts.Ask(EmbeddedStringTable.GetString(1324735191) + _selectedIndex + EmbeddedStringTable.GetString(1324719907)) != PromptResult.Yes)
		{
			return;
		}
		// The selected index is looked up by name in _indexes, and the matching rule by the same
		// name in the record state.
		int position = _indexes.FindIndex((QualifiedName item) => item.First() == _selectedIndex);
		QualifiedName index = _indexes[position];
		if (_isEditing)
		{
			ExecuteScript(CreateScriptBuilder().FormatQualified(_session.GetName(), index.First()));
		}
		int ruleIndex = _record.GetRecordState().GetRules().IndexOf(index.First());
		_record.GetRecordState().GetRules().RemoveAt(ruleIndex);
		_indexes.RemoveAt(position);
		_indexRemoved.Invoke(index.First());
		// The selection moves the same way as in DeleteColumn.
		if (_indexes.Count > position)
		{
			SelectIndex(_indexes[position].First());
		}
		else if (_indexes.Count != 0)
		{
			SelectIndex(_indexes[_indexes.Count - 1].First());
		}
		else
		{
			SelectIndex(null);
		}
		UpdateCommands();
	}

	private void DeleteTrigger()
	{
		if (_prompts.Ask(EmbeddedStringTable.GetString(1324735191) + _selectedTrigger + EmbeddedStringTable.GetString(1324719888)) != PromptResult.Yes)
		{
			return;
		}
		// The trigger's position in _triggers is used to remove it from the record's bindings,
		// which relies on both lists being filled in the same order.
		int index = _triggers.FindIndex(new Predicate<TriggerModel>(IsSelectedTrigger));
		TriggerModel trigger = _triggers[index];
		if (_isEditing)
		{
			ExecuteScript(CreateScriptBuilder().FormatPair(_record.GetName(), trigger.GetName()));
		}
		_record.GetRecordState().GetBindings().RemoveAt(index);
		_triggers.RemoveAt(index);
		_triggerRemoved.Invoke(trigger.GetName());
		if (_triggers.Count > index)
		{
			SelectTrigger(_triggers[index].GetName());
		}
		else if (_triggers.Count != 0)
		{
			SelectTrigger(_triggers[_triggers.Count - 1].GetName());
		}
		else
		{
			SelectTrigger(null);
		}
		UpdateCommands();
	}

	/// <summary>
	/// Used only for new tables. It rebuilds the key names and entries from the column flags, and
	/// AllowResize takes precedence over ShowFooter.
	/// </summary>
	private void UpdatePrimaryKey()
	{
		int ruleIndex;
		bool changed = false;
		NameCollection key = _record.GetRecordState().GetFilters();
		key.GetNames().Clear();
		key.GetEntries().Clear();
		foreach (DisplayOptions column in _columns)
		{
			if (column.GetAllowResize())
			{
				key.GetNames().Add(column.GetTitle());
				changed = true;
			}
			else if (column.GetShowFooter())
			{
				key.GetEntries().Add(new LabeledItem(column.GetTitle(), false));
				changed = true;
			}
		}
		if (key.GetNames().Count == 0)
		{
			changed = true;
		}
		// Removes rule items that refer to columns that no longer exist. The next loop then drops
		// rules left with no items; for example, after column c is deleted, a rule on (b, c) keeps
		// b and a rule on (c) disappears.
		foreach (FilterRule rule in _record.GetRecordState().GetRules())
		{
			int itemIndex = 0;
			while (itemIndex < rule.GetItems().Count)
			{
				if (_record.GetRecordState().GetHandlers().Find(rule.GetItems()[itemIndex]) == null)
				{
					rule.GetItems().RemoveAt(itemIndex);
					changed = true;
				}
				else
				{
					itemIndex++;
				}
			}
		}
		ruleIndex = 0;
		while (ruleIndex < _record.GetRecordState().GetRules().GetCount())
		{
			if (_record.GetRecordState().GetRules()[ruleIndex].GetItems().Count == 0)
			{
				_record.GetRecordState().GetRules().RemoveAt(ruleIndex);
			}
			else
			{
				ruleIndex++;
			}
		}
		// Index rows are rebuilt only when the key or the rules may have changed; an empty key
		// also counts as a change.
		if (changed)
		{
			LoadIndexes();
		}
	}

	/// <summary>
	/// Nodes are compared by reference. For this table, a removal calls Validate and a reload
	/// refreshes the editor. For its session or cluster, the editor is validated when the node
	/// becomes inactive or is removed.
	/// </summary>
	private void OnDocumentChanged(IDocumentNode node, ChangeKind kind)
	{
		if ((object)node == (object)_record)
		{
			switch (kind)
			{
				case ChangeKind.Removed:
					Validate();
					return;
				case ChangeKind.Reloaded:
					Reload();
					_reloaded?.Invoke();
					return;
			}
			return;
		}
		if ((object)node == (object)_session)
		{
			if (!((IDocumentModel)node).IsActive() || kind == ChangeKind.Removed)
			{
				Validate();
			}
		}
		else if ((object)node == (object)_session.GetCluster())
		{
			if (!((IWorkbook)node).IsActive() || kind == ChangeKind.Removed)
			{
				Validate();
			}
		}
	}

	private static DisplayOptions ToDisplayOptions(ItemValue value)
	{
		DisplayOptions column = new DisplayOptions(value.GetName());
		column.SetSubtitle(value.GetText());
		column.SetShowHeader(value.IsActive());
		return column;
	}

	private ItemValue ToItemValue(DisplayOptions column)
	{
		ItemValue value = new ItemValue(column.GetTitle());
		// The type text is resolved against the names of the session's table nodes.
		value.SetValues(column.GetSubtitle(), _session.GetTableNodes().GetNames());
		value.SetActive(column.GetShowHeader());
		return value;
	}

	private static QualifiedName ToQualifiedName(FilterRule rule)
	{
		return new QualifiedName(rule.GetName(), rule.Serialize());
	}

	private static TriggerModel ToTrigger(StringToken token)
	{
		return new TriggerModel(token.GetName(), token.GetValue());
	}

	/// <summary>
	/// Statements run in order, and the first failure throws, so statements before it stay applied.
	/// </summary>
	private void ExecuteScript(CqlStatement statement)
	{
		foreach (string command in statement)
		{
			_session.SelectKeyspace(command);
		}
	}

	private void ExecuteScript(string command)
	{
		_session.SelectKeyspace(command);
	}

	private void Copy()
	{
		_workspace.OpenSession(_record);
	}

	private void OpenInQuery()
	{
		_queryAction.BindWithBag((IDocumentModel)_session, _record);
	}

	private void EditData()
	{
		_dataEditor.Handle(_record);
	}

	/// <summary>
	/// The three row-copy members build a script from the currently loaded DataTable and pass it to
	/// the command sink for this session.
	/// </summary>
	void IRowCopier.AddRows(IEnumerable<DataRow> rows)
	{
		DataTableScriptWriter writer = new DataTableScriptWriter(_record, _dataTable);
		_commandSink.Execute((IDocumentModel)_session, writer.GenerateInserts(rows));
	}

	void IRowCopier.UpdateRows(IEnumerable<DataRow> rows)
	{
		DataTableScriptWriter writer = new DataTableScriptWriter(_record, _dataTable);
		_commandSink.Execute((IDocumentModel)_session, writer.GenerateUpdates(rows));
	}

	void IRowCopier.RemoveRows(IEnumerable<DataRow> rows)
	{
		DataTableScriptWriter writer = new DataTableScriptWriter(_record, _dataTable);
		_commandSink.Execute((IDocumentModel)_session, writer.GenerateDeletes(rows));
	}

	public IDataTableEditor Grid()
	{
		return _grid;
	}

	public override DocumentSource GetRowBase()
	{
		return _session;
	}

	public StateModel AddRowCommand()
	{
		return _createCommand;
	}

	public StateModel SaveCommand()
	{
		return _saveCommand;
	}

	public StateModel CopyCommand()
	{
		return _copyCommand;
	}

	public StateModel OpenInQueryCommand()
	{
		return _openInQueryCommand;
	}

	public StateModel DeleteRowsCommand()
	{
		return _deleteRowsCommand;
	}

	public StateModel EditDataCommand()
	{
		return _editDataCommand;
	}

	public StateModel LoadDataCommand()
	{
		return _loadDataCommand;
	}

	/// <summary>
	/// Returns the command bound to CancelLoad.
	/// </summary>
	public StateModel ApplyRowLimitCommand()
	{
		return _cancelLoadCommand;
	}

	public StateModel AddColumnCommand()
	{
		return _addColumnCommand;
	}

	public StateModel EditColumnCommand()
	{
		return _editColumnCommand;
	}

	public StateModel DeleteColumnCommand()
	{
		return _deleteColumnCommand;
	}

	public StateModel AddIndexCommand()
	{
		return _addIndexCommand;
	}

	public StateModel EditIndexCommand()
	{
		return _editIndexCommand;
	}

	public StateModel DeleteIndexCommand()
	{
		return _deleteIndexCommand;
	}

	public StateModel AddTriggerCommand()
	{
		return _addTriggerCommand;
	}

	public StateModel DeleteTriggerCommand()
	{
		return _deleteTriggerCommand;
	}

	public bool SupportsTriggers()
	{
		return _session.GetCluster().GetSchema().GetPolicy().IsAtLeastV2();
	}

	public SingleValueBase RowLimitBox()
	{
		return _rowLimitBox;
	}

	public ObservableText SearchBox()
	{
		return _nameBox;
	}

	public ObservableText FilterBox()
	{
		return _filterBox;
	}

	public TableViewMode ViewMode()
	{
		return _viewMode;
	}

	/// <summary>
	/// Data mode loads rows only once until something marks them stale. _dataLoaded is set as soon
	/// as the load starts, not when it finishes. Cql mode regenerates the script text.
	/// </summary>
	public void SetViewMode(TableViewMode mode)
	{
		_viewMode = mode;
		_modeChanged.Invoke();
		switch (_viewMode)
		{
			case TableViewMode.Data:
				if (!_dataLoaded)
				{
					LoadData();
					_dataLoaded = true;
				}
				break;
			case TableViewMode.Cql:
				UpdateFilter();
				break;
			case TableViewMode.Properties:
			case TableViewMode.Columns:
			case TableViewMode.Indexes:
			case TableViewMode.Triggers:
				break;
			default:
				throw new ArgumentOutOfRangeException();
		}
		UpdateCommands();
	}

	public bool IsEditing()
	{
		return _isEditing;
	}

	public IEnumerable<DisplayOptions> Columns()
	{
		return _columns;
	}

	public string SelectedColumn()
	{
		return _selectedColumn;
	}

	/// <summary>
	/// The event fires and the commands refresh only when the selection actually changes.
	/// </summary>
	public void SelectColumn(string name)
	{
		if (_selectedColumn != name)
		{
			_selectedColumn = name;
			_selectedColumnChanged.Invoke(_selectedColumn);
			UpdateCommands();
		}
	}

	public string SelectedIndex()
	{
		return _selectedIndex;
	}

	public void SelectIndex(string name)
	{
		if (_selectedIndex != name)
		{
			_selectedIndex = name;
			_selectedIndexChanged.Invoke(_selectedIndex);
			UpdateCommands();
		}
	}

	public string SelectedTrigger()
	{
		return _selectedTrigger;
	}

	public void SelectTrigger(string name)
	{
		if (_selectedTrigger != name)
		{
			_selectedTrigger = name;
			_selectedTriggerChanged.Invoke(_selectedTrigger);
			UpdateCommands();
		}
	}

	public IEnumerable<QualifiedName> Indexes()
	{
		return _indexes;
	}

	public IEnumerable<TriggerModel> Triggers()
	{
		return _triggers;
	}

	public IEnumerable<PathInfo> Properties()
	{
		return _properties;
	}

	public IEnumerable<string> TableNames()
	{
		return _session.GetSortedNames(true);
	}

	public override Color? GetAccentColor()
	{
		return _session.GetCluster().GetBook().BackgroundColor();
	}

	private SqlScriptBuilder CreateScriptBuilder()
	{
		return new SqlScriptBuilder(_session.GetOptions());
	}

	/// <summary>
	/// Lock-free add: it combines with the delegate it read and retries when another thread
	/// replaced the field before CompareExchange.
	/// </summary>
	private static void Subscribe<T>(ref T field, T handler) where T : Delegate
	{
		T current = field;
		T previous;
		do
		{
			previous = current;
			T combined = (T)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref field, combined, previous);
		}
		while ((object)current != (object)previous);
	}

	/// <summary>
	/// Lock-free remove using the same retry loop as Subscribe.
	/// </summary>
	private static void Unsubscribe<T>(ref T field, T handler) where T : Delegate
	{
		T current = field;
		T previous;
		do
		{
			previous = current;
			T remaining = (T)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref field, remaining, previous);
		}
		while ((object)current != (object)previous);
	}

	public void AddModeChanged(StartHandler2 handler) => Subscribe(ref _modeChanged, handler);

	public void RemoveModeChanged(StartHandler2 handler) => Unsubscribe(ref _modeChanged, handler);

	/// <summary>
	/// Raised when LoadData starts a query.
	/// </summary>
	public void AddPingHandler(PingHandler handler) => Subscribe(ref _loadStarted, handler);

	public void RemovePingHandler(PingHandler handler) => Unsubscribe(ref _loadStarted, handler);

	/// <summary>
	/// Raised when a load ends or is cancelled; the message is empty on success.
	/// </summary>
	public void AddNotificationHandler(MessageHandler4 handler) => Subscribe(ref _loadCompleted, handler);

	public void RemoveNotificationHandler(MessageHandler4 handler) => Unsubscribe(ref _loadCompleted, handler);

	/// <summary>
	/// Raised after Create, after Save when nothing differs, and after an external reload.
	/// </summary>
	public void AddProcessStep(ProcessStep handler) => Subscribe(ref _reloaded, handler);

	public void RemoveProcessStep(ProcessStep handler) => Unsubscribe(ref _reloaded, handler);

	/// <summary>
	/// Raised after InsertColumn adds a column.
	/// </summary>
	public void AddExportHandler(ExportHandler handler) => Subscribe(ref _columnAdded, handler);

	public void RemoveExportHandler(ExportHandler handler) => Unsubscribe(ref _columnAdded, handler);

	public void AddColumnChanged(ColumnChangedHandler handler) => Subscribe(ref _columnChanged, handler);

	public void RemoveColumnChanged(ColumnChangedHandler handler) => Unsubscribe(ref _columnChanged, handler);

	public void AddColumnRemoved(ColumnRemovedHandler handler) => Subscribe(ref _columnRemoved, handler);

	public void RemoveColumnRemoved(ColumnRemovedHandler handler) => Unsubscribe(ref _columnRemoved, handler);

	/// <summary>
	/// Raised with the new selected column name.
	/// </summary>
	public void AddNameSelected(MessageHandler3 handler) => Subscribe(ref _selectedColumnChanged, handler);

	public void RemoveNameSelected(MessageHandler3 handler) => Unsubscribe(ref _selectedColumnChanged, handler);

	public void AddIndexAdded(IndexAddedHandler handler) => Subscribe(ref _indexAdded, handler);

	public void RemoveIndexAdded(IndexAddedHandler handler) => Unsubscribe(ref _indexAdded, handler);

	public void AddIndexRemoved(IndexRemovedHandler handler) => Subscribe(ref _indexRemoved, handler);

	public void RemoveIndexRemoved(IndexRemovedHandler handler) => Unsubscribe(ref _indexRemoved, handler);

	/// <summary>
	/// Raised with the new selected index name.
	/// </summary>
	public void AddLogHandler(LogHandler2 handler) => Subscribe(ref _selectedIndexChanged, handler);

	public void RemoveLogHandler(LogHandler2 handler) => Unsubscribe(ref _selectedIndexChanged, handler);

	/// <summary>
	/// Raised after InsertTrigger adds a trigger.
	/// </summary>
	public void AddTriggerSelected(ItemAction handler) => Subscribe(ref _triggerAdded, handler);

	public void RemoveTriggerSelected(ItemAction handler) => Unsubscribe(ref _triggerAdded, handler);

	/// <summary>
	/// Raised with the name of the removed trigger.
	/// </summary>
	public void AddTextChanged(StringHandler handler) => Subscribe(ref _triggerRemoved, handler);

	public void RemoveTextChanged(StringHandler handler) => Unsubscribe(ref _triggerRemoved, handler);

	/// <summary>
	/// Raised with the new selected trigger name.
	/// </summary>
	public void AddMessageHandler(MessageHandler handler) => Subscribe(ref _selectedTriggerChanged, handler);

	public void RemoveMessageHandler(MessageHandler handler) => Unsubscribe(ref _selectedTriggerChanged, handler);

	/// <summary>
	/// Ignores a cancelled query or one replaced by a later load; _executor is left alone then
	/// because the newer load owns it. An executor error or an exception while filling the grid
	/// becomes the message passed to listeners.
	/// </summary>
	private void OnDataLoaded(Task<QueryExecutor> task)
	{
		QueryExecutor executor = task.Result;
		if (executor.IsCancelled() || !ReferenceEquals(executor, _executor))
		{
			return;
		}
		string message = string.Empty;
		if (executor.GetErrorMessage() != string.Empty)
		{
			message = executor.GetErrorMessage();
		}
		else
		{
			try
			{
				Grid().SetAutoSave(true);
				_dataTable = executor.GetResultTable();
				Grid().LoadTable(_dataTable);
			}
			catch (Exception ex)
			{
				message = ex.Message;
			}
		}
		_executor = null;
		UpdateCommands();
		_loadCompleted?.Invoke(message);
	}

	private void AddIndex()
	{
		// Resolves the index dialog from the configuration and passes it the table name, the
		// session and the current column titles; the result arrives in InsertIndex.
		IPipeline dialog = ((IProviderPair<IPipeline, IOptionsSource>)_config.Resolve<IViewModelMapper>()).GetView();
		dialog.AddAgeChangeHandler(new AgeChangeHandler(InsertIndex));
		dialog.Execute(_record.GetName(), _session, _columns.Select(column => column.GetTitle()), string.Empty);
	}

	private void EditIndex()
	{
		((IProviderPair<IPipeline, IOptionsSource>)_config.Resolve<IViewModelMapper>()).GetView().Map(_record, _selectedIndex);
	}

	private void AddTrigger()
	{
		// The trigger dialog reports its result to InsertTrigger.
		IReportSource2 dialog = ((IProviderPair<IReportSource2, ISortableSource>)_config.Resolve<IPairBinder>()).GetView();
		dialog.AddFilter(new ModelHandler(InsertTrigger));
		dialog.Open(_record.GetName());
	}

	/// <summary>
	/// In editing mode the statement runs first, so an exception leaves the local lists unchanged.
	/// </summary>
	private void InsertIndex(FilterRule rule)
	{
		if (_isEditing)
		{
			ExecuteScript(CreateScriptBuilder().FormatReference(_record.GetName(), rule));
		}
		_record.GetRecordState().GetRules().Add(rule);
		QualifiedName index = ToQualifiedName(rule);
		_indexes.Add(index);
		_indexAdded.Invoke(index);
		SelectIndex(rule.GetName());
		UpdateCommands();
	}

	/// <summary>
	/// Bindings and _triggers grow together, which keeps DeleteTrigger's shared index valid.
	/// </summary>
	private void InsertTrigger(StringToken token)
	{
		if (_isEditing)
		{
			ExecuteScript(CreateScriptBuilder().FormatDefaultValue(_record.GetRecordState(), token));
		}
		_record.GetRecordState().GetBindings().Add(token);
		TriggerModel trigger = ToTrigger(token);
		_triggers.Add(trigger);
		_triggerAdded.Invoke(trigger);
		SelectTrigger(token.GetName());
		UpdateCommands();
	}

	private bool IsSelectedTrigger(TriggerModel trigger)
	{
		return trigger.GetName() == _selectedTrigger;
	}
}
