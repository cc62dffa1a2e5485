/// <summary>
/// Runs CQL scripts against a Cassandra session bound to either a keyspace node or a connection
/// tab, and reports progress, errors and results through the base editor and the results grid.
/// Statements from TryParseTokens run one at a time in ShowMatches, and only the last statement's
/// row set becomes the grid's table; StartRun cancels through the shared token source. For
/// reader/writer runs, CreateLineProcessor wires an executor and line processor whose callbacks
/// count iterations and output lines; after 100 lines, output spills to a temp file, and
/// OnCancelled unhooks everything. Reset subscribes to workspace and settings events and
/// ExecuteCore unsubscribes them. Four add/remove pairs keep subscriber delegates with lock-free
/// compare-exchange loops.
/// </summary>
internal sealed class CqlScriptRunner : DocumentEditorBase, IDatabaseExplorer, IWorkspaceView, IViewItem
{
	/// <summary>
	/// Results grid editor returned by GetNodeMenu; the constructor routes its table callback to
	/// the intellisense service.
	/// </summary>
	private readonly IDataTableEditor _objHub;

	/// <summary>
	/// Raised on Reset and whenever an IGridRecord other than the bound nodes changes; subscribers
	/// come through AddRefreshHandler.
	/// </summary>
	private TablesChangedHandler _objExecutingQueryMainThreadStart;

	/// <summary>
	/// Raised on Reset and whenever a FileItem changes; subscribers come through AddClosedHandler.
	/// </summary>
	private ActionHandler3 _objExecutingQueryMainThreadFinish;

	/// <summary>
	/// Receives (statement index, statement count) before each statement in ShowMatches, and
	/// (iteration, 0) for each executor completion in line-processor runs.
	/// </summary>
	private PairHandler _objQueryExecutingEventHandler;

	/// <summary>
	/// Receives the running output-line count after every line handled by OnOutputLine.
	/// </summary>
	private IntAction _objOnSelectLimitExceedHandler;

	private readonly IDocumentController _workspace;

	private readonly IResettable _objCassandraSchemaChangesWatcher;

	private readonly IWorkspaceOps _objCassandraIntellisense;

	/// <summary>
	/// Connection binding set by AddConnection; when set, it takes precedence for GetCurrentNode,
	/// GetAccentColor and the Reset tag.
	/// </summary>
	private QueryTab _objDatabase;

	/// <summary>
	/// Keyspace binding set by AddConnectionSource; when set, it takes precedence for GetSession,
	/// GetTheme and GetSchemaDefinition.
	/// </summary>
	private SessionNode _objKeyspace;

	private readonly BlockParser _objResultsParser;

	private int _intMainThreadId;

	/// <summary>
	/// A fresh source is created at the start of each ShowMatches and CreateLineProcessor run, so
	/// StartRun only cancels the latest run.
	/// </summary>
	private System.Threading.CancellationTokenSource _objCancellationTokenSource;

	/// <summary>
	/// Reset to zero per line-processor run and post-incremented by OnStatementExecuting.
	/// </summary>
	private int _intExecutingQueryIteration;

	/// <summary>
	/// Counts output lines of the current line-processor run; reaching 100 switches output to the
	/// overflow file.
	/// </summary>
	private int _intQueryResHasExceededLimitCount;

	/// <summary>
	/// Stays null until the 100th output line, then receives every later line until OnCancelled
	/// closes it.
	/// </summary>
	private System.IO.TextWriter _objOverflowWriter;

	/// <summary>
	/// Kept so that OnCancelled can detach the completion callback from the same executor instance.
	/// </summary>
	private SessionQueryExecutor _objSessionExecutor;

	private LineProcessor _objLineProcessor;

	public CqlScriptRunner(IDocumentController workspace, IDataTableEditor objHub, IStringSetting appSetting, IStringStore objLangMgr, INavigator objFDBConfig, InputService objObjExplWatcher, IErrorReporter objClusterClientHelper, IKeyedLookup objTreeNodeImageUtils, IIdentityInfo objReportDialogUtils, IResettable objCassandraSchemaChangesWatcher, Logger objIntellisense, IWorkspaceOps objCassandraIntellisense)
		: base(workspace, appSetting, objLangMgr, objFDBConfig, objObjExplWatcher, objClusterClientHelper, objTreeNodeImageUtils, objReportDialogUtils, objIntellisense)
	{
		// Four dependencies are null-checked here; the rest go to the base constructor.
		_workspace = workspace ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324733684));
		_objCassandraSchemaChangesWatcher = objCassandraSchemaChangesWatcher ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324733665));
		_objCassandraIntellisense = objCassandraIntellisense ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324733674));
		_objHub = objHub ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324733655));
		// The keyspace is read when the callback fires, not when it is registered, so a later
		// AddConnectionSource is picked up.
		GetNodeMenu().AddTableHandler(objDataTable =>
		{
			_objCassandraIntellisense.RunScript(_objKeyspace, new TableDataReader(objDataTable));
		});
		// The same description and display name are applied to both the string store and the
		// setting.
		string description = EmbeddedStringTable.GetString(1324733632);
		objLangMgr.SetDescription(description);
		appSetting.SetDescription(description);
		string displayName = EmbeddedStringTable.GetString(1324733581);
		objLangMgr.SetDisplayName(displayName);
		appSetting.SetDisplayName(displayName);
		GetTimeline().SetTitle(EmbeddedStringTable.GetString(1324733558));
		// One parser instance is reused by every TryParseTokens call.
		_objResultsParser = new BlockParser();
		GetTopDock().SetValue(string.Empty);
	}

	/// <summary>
	/// The argument must be a QueryTab at runtime; the cast throws InvalidCastException otherwise,
	/// before Reset runs.
	/// </summary>
	public void AddConnection(IWorkbook objDatabase)
	{
		if (objDatabase == null)
		{
			throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324733521));
		}
		_objDatabase = (QueryTab)(object)objDatabase;
		Reset();
	}

	/// <summary>
	/// The argument must be a SessionNode at runtime; Reset then rebinds events and the tag to the
	/// new keyspace.
	/// </summary>
	public void AddConnectionSource(IDocumentModel objKeyspace)
	{
		if (objKeyspace == null)
		{
			throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324733530));
		}
		_objKeyspace = (SessionNode)(object)objKeyspace;
		Reset();
	}

	/// <summary>
	/// The keyspace binding wins when both are set; with no keyspace, the connection tab is used.
	/// </summary>
	public override LinkDefinition GetTheme()
	{
		if (_objKeyspace == null)
		{
			return TreeEntry.Create(GetTitle(), (IWorkbook)_objDatabase);
		}
		return TreeEntry.Create(GetTitle(), (IDocumentModel)_objKeyspace);
	}

	/// <summary>
	/// ToList snapshots the mapped entries, so a later SaveEntries that clears the section's index
	/// list leaves the returned sequence intact; the third field is always empty.
	/// </summary>
	protected override System.Collections.Generic.IEnumerable<DocumentEntry> LoadEntries()
	{
		return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(GetSchemaDefinition().GetIndexes(), objSecParamNameValuePairModel => new DocumentEntry(objSecParamNameValuePairModel.GetSize(), objSecParamNameValuePairModel.GetLabel(), string.Empty)));
	}

	protected override System.Collections.Generic.IEnumerable<ItemRecord> LoadItemRecords()
	{
		return System.Linq.Enumerable.ToList(System.Linq.Enumerable.Select(GetSchemaDefinition().GetConstraints(), objSecParamNameValuePairModel => new ItemRecord(objSecParamNameValuePairModel.GetPort(), objSecParamNameValuePairModel.GetHost(), objSecParamNameValuePairModel.GetUser())));
	}

	/// <summary>
	/// Replaces the section's indexes: clear first, then add one ColumnEntry per entry in list
	/// order, so an empty list leaves the section empty.
	/// </summary>
	protected override void SaveEntries(System.Collections.Generic.IList<DocumentEntry> objSecParamNameValueList)
	{
		SchemaDefinition objConnParams = GetSchemaDefinition();
		objConnParams.GetIndexes().Clear();
		foreach (DocumentEntry item in objSecParamNameValueList)
		{
			objConnParams.GetIndexes().Add(new ColumnEntry(item.GetIndex(), item.GetDisplayName()));
		}
	}

	/// <summary>
	/// Same clear-then-rebuild rule as SaveEntries, applied to the constraints list.
	/// </summary>
	protected override void SaveItemRecords(System.Collections.Generic.IList<ItemRecord> objSecParamNameValueList)
	{
		SchemaDefinition objConnParams = GetSchemaDefinition();
		objConnParams.GetConstraints().Clear();
		foreach (ItemRecord item in objSecParamNameValueList)
		{
			objConnParams.GetConstraints().Add(new GridSettingEntry(item.GetId(), item.GetPath(), item.GetName()));
		}
	}

	/// <summary>
	/// Example with three statements where the second fails: if the dirty setting is off, all three
	/// are counted as executed with one error, and the third's rows fill the grid. If it is on, the
	/// loop stops after the second, the run counts as aborted, no summary is logged and the grid
	/// gets a null table. Every exception is caught inside, because nothing awaits an async void
	/// method.
	/// </summary>
	protected override async void ShowMatches(System.Collections.Generic.IList<Token> statements)
	{
		// The token is not passed to ExecuteAsync, so a cancel lets the current statement finish
		// and is seen at the check after it.
		_objCancellationTokenSource = new System.Threading.CancellationTokenSource();
		bool boolAbortExecution = false;
		int intExecutedStmtCount = 0;
		int intErrorCount = 0;
		System.DateTime dateTimeBegin = System.DateTime.Now;
		System.Data.DataTable objResultsDataTable = null;
		try
		{
			GetNodeMenu().ClearRows();
			for (int i = 0; i < statements.Count; i++)
			{
				Token statement = statements[i];
				LogStatementStart(statement, i, statements.Count);
				Cassandra.RowSet objRowSet = null;
				try
				{
					System.Diagnostics.Stopwatch objStopwatch = System.Diagnostics.Stopwatch.StartNew();
					try
					{
						Cassandra.SimpleStatement stmt = new Cassandra.SimpleStatement(statement.GetText());
						// Counted before the await, so a statement that throws still counts toward
						// the executed total in the summary.
						intExecutedStmtCount++;
						objRowSet = await GetSession().ExecuteAsync(stmt);
					}
					finally
					{
						objStopwatch.Stop();
						// Runs in finally, so elapsed time is logged for failed statements too.
						LogElapsed(objStopwatch.ElapsedTicks, (statements.Count == 1));
					}
					// Reached only when ExecuteAsync succeeds; exceptions from the dispatch itself
					// are absorbed inside it and never count as statement errors.
					DispatchRowChange(statement);
				}
				catch (System.Exception ex)
				{
					intErrorCount++;
					ReportStatementError(statement, ex, (statements.Count == 1));
					// The dirty setting selects stop-on-first-error; otherwise the loop goes on to
					// the next statement.
					if (GetDirtySetting())
					{
						boolAbortExecution = true;
						break;
					}
				}
				// Checked after every statement, failed ones included, so at most one statement
				// runs after a cancel request.
				if (_objCancellationTokenSource.IsCancellationRequested)
				{
					boolAbortExecution = true;
					RaiseError(System.Environment.NewLine + EmbeddedStringTable.GetString(1324733275));
					break;
				}
				// Row sets from earlier statements are dropped; if the last statement fails,
				// objRowSet stays null and the grid is loaded with null.
				if (i == (statements.Count - 1) && (object)objRowSet != null)
				{
					try
					{
						// The conversion itself observes the token and can end the run with
						// OperationCanceledException.
						objResultsDataTable = RowSetConverter.BuildDataTable(objRowSet, _objCancellationTokenSource.Token);
					}
					catch (System.OperationCanceledException)
					{
						boolAbortExecution = true;
						RaiseError(System.Environment.NewLine + EmbeddedStringTable.GetString(1324733275));
						break;
					}
				}
			}
			// No summary when the run was aborted or when the list was empty.
			if (!boolAbortExecution && intExecutedStmtCount != 0)
			{
				System.TimeSpan dateTimeDiff = System.DateTime.Now - dateTimeBegin;
				string queryCompletedMsgTextToBeLogged = System.Environment.NewLine + EmbeddedStringTable.GetString(1324733233) + TextUtil.FormatDuration(dateTimeDiff) + EmbeddedStringTable.GetString(1324667027) + intExecutedStmtCount + EmbeddedStringTable.GetString(1324733246);
				if (intErrorCount != 0)
				{
					queryCompletedMsgTextToBeLogged = queryCompletedMsgTextToBeLogged + EmbeddedStringTable.GetString(1324675284) + intErrorCount + EmbeddedStringTable.GetString(1324733210);
				}
				RaiseProgress(queryCompletedMsgTextToBeLogged);
			}
			GetNodeMenu().SetAutoSave(false);
			// Aborted runs always clear the grid instead of showing partial results.
			GetNodeMenu().LoadTable(boolAbortExecution ? null : objResultsDataTable);
		}
		catch (System.Exception ex2)
		{
			RaiseError(ex2.Message);
		}
		finally
		{
			// Runs whether the loop finished, broke or threw, so the task is always completed.
			GetSideMenu().SetEnabled(false);
			CompleteTask(string.Empty, false);
		}
	}

	/// <summary>
	/// Tokens without a tag need no follow-up. The tag names an endpoint: empty means the bound
	/// keyspace, otherwise a model looked up by name in the workbook, and null if it is missing or
	/// inactive.
	/// </summary>
	private void DispatchRowChange(Token statement)
	{
		if (statement.GetTag() == null)
		{
			return;
		}
		ConnectionInfo objConnectionInfo = (ConnectionInfo)statement.GetTag();
		// With only a keyspace bound, its cluster serves as the workbook.
		IWorkbook objWorkbook = _objDatabase ?? _objKeyspace.GetCluster();
		IDocumentModel objModel = _objKeyspace;
		if (objConnectionInfo.GetEndpoint() != string.Empty)
		{
			objModel = objWorkbook.GetModels().FindByName(objConnectionInfo.GetEndpoint());
			if (objModel == null || !objModel.IsActive())
			{
				objModel = null;
			}
		}
		RowChangeHandler objRowChangeHandler = new RowChangeHandler(_workspace, objWorkbook, objModel);
		try
		{
			objRowChangeHandler.Dispatch(objConnectionInfo);
		}
		catch (System.Exception)
		{
		}
	}

	private void ReportStatementError(Token statement, System.Exception ex, bool isSingleStatement)
	{
		System.Text.StringBuilder logStringBuilder = new System.Text.StringBuilder();
		string errorMessage = ex.Message;
		if (statement.GetPosition() != -1)
		{
			int intLineIndex = statement.GetPosition();
			System.Text.RegularExpressions.Match objMatch = System.Text.RegularExpressions.Regex.Match(errorMessage, EmbeddedStringTable.GetString(1324733511), System.Text.RegularExpressions.RegexOptions.IgnoreCase);
			if (objMatch.Success)
			{
				// A non-numeric group yields -1, which keeps the statement's own start line and
				// the full message.
				int intErrorLine = TextUtil.ParseIntOrDefault(objMatch.Groups[2].Value, -1);
				if (intErrorLine != -1)
				{
					intLineIndex = statement.GetPosition() + intErrorLine - 1;
					errorMessage = errorMessage.Substring(objMatch.Value.Length).TrimStart();
				}
			}
			logStringBuilder.Append(EmbeddedStringTable.GetString(1324733483) + TextUtil.IntToText(intLineIndex + 1) + EmbeddedStringTable.GetString(1324733471));
			RaiseLine(errorMessage, intLineIndex);
		}
		else
		{
			logStringBuilder.Append(EmbeddedStringTable.GetString(1324733446));
		}
		logStringBuilder.AppendLine(errorMessage);
		RaiseError(logStringBuilder.ToString());
	}

	/// <summary>
	/// A per-statement header is logged only for multi-statement runs that are not being cancelled;
	/// index, position and length are shown 1-based. The executing event always fires.
	/// </summary>
	private void LogStatementStart(Token statement, int intStmtIndex, int intStmtCount)
	{
		System.Text.StringBuilder logStringBuilder = new System.Text.StringBuilder();
		if (intStmtCount != 1 && !isCancelRequested)
		{
			logStringBuilder.Append(EmbeddedStringTable.GetString(1324733943) + (intStmtIndex + 1));
			if (statement.GetPosition() != -1)
			{
				logStringBuilder.Append(EmbeddedStringTable.GetString(1324675284) + TextUtil.IntToText(statement.GetPosition() + 1) + EmbeddedStringTable.GetString(1324665157) + TextUtil.IntToText(statement.GetLength() + 1));
			}
			RaiseProgress(logStringBuilder.ToString());
		}
		_objQueryExecutingEventHandler?.Invoke(intStmtIndex, intStmtCount);
	}

	/// <summary>
	/// Single and multi-statement runs use different prefixes, and both end with the same suffix.
	/// </summary>
	private void LogElapsed(long ticks, bool isSingleStatement)
	{
		string timeElapsed = (isSingleStatement ? (EmbeddedStringTable.GetString(1324642064) + TextUtil.FormatTickDuration(ticks)) : (EmbeddedStringTable.GetString(1324675284) + TextUtil.FormatTickDuration(ticks)));
		RaiseProgress(timeElapsed + EmbeddedStringTable.GetString(1324675686));
	}

	/// <summary>
	/// Null-safe, so a cancel before any run has started does nothing.
	/// </summary>
	protected override void StartRun()
	{
		_objCancellationTokenSource?.Cancel();
	}

	/// <summary>
	/// Always reports success. In search mode with a selection, every token is advanced by the
	/// selection's column.
	/// </summary>
	protected override bool TryParseTokens(string sqlStatementsToParse, out System.Collections.Generic.IList<Token> parsedStatements)
	{
		parsedStatements = _objResultsParser.Parse(sqlStatementsToParse);
		if (isSearchMode && GetSelection().Line() != -1)
		{
			foreach (Token item in parsedStatements)
			{
				item.Advance(GetSelection().Column());
			}
		}
		return true;
	}

	protected override void RefreshView()
	{
		_objCassandraSchemaChangesWatcher.Reset();
	}

	/// <summary>
	/// Resets the token source and both counters so each file run starts clean; the executor is
	/// bound to the session chosen by GetSession.
	/// </summary>
	protected override LineProcessor CreateLineProcessor(System.IO.StreamReader txtFileReader, System.IO.StreamWriter txtFileWriter)
	{
		_objCancellationTokenSource = new System.Threading.CancellationTokenSource();
		_intExecutingQueryIteration = 0;
		_intQueryResHasExceededLimitCount = 0;
		_objSessionExecutor = new SessionQueryExecutor(GetSession());
		_objSessionExecutor.AddCompletionCallback(new ExitHandler(OnStatementExecuting));
		_objLineProcessor = new LineProcessor(txtFileReader, txtFileWriter, GetRightPanel().GetValue(), new AsyncExporter(), _objSessionExecutor);
		_objLineProcessor.AddLineHandler(new LabelHandler2(OnOutputLine));
		return _objLineProcessor;
	}

	private void OnStatementExecuting()
	{
		// Post-increment makes the first completion report 0; the second argument 0 stands in for
		// an unknown total.
		_objQueryExecutingEventHandler?.Invoke(_intExecutingQueryIteration++, 0);
	}

	private void OnOutputLine(string executedText)
	{
		_intQueryResHasExceededLimitCount++;
		if (_objOverflowWriter != null)
		{
			_objOverflowWriter.WriteLine(executedText);
		}
		else
		{
			RaiseProgress(executedText + System.Environment.NewLine);
			if (_intQueryResHasExceededLimitCount >= 100)
			{
				string filepath = System.IO.Path.ChangeExtension(System.IO.Path.GetTempFileName(), EmbeddedStringTable.GetString(1324733928));
				_objOverflowWriter = System.IO.File.CreateText(filepath);
				RaiseError(System.Environment.NewLine + EmbeddedStringTable.GetString(1324733909) + filepath + System.Environment.NewLine);
			}
		}
		// This fires for every line, including those written to the overflow file.
		_objOnSelectLimitExceedHandler?.Invoke(_intQueryResHasExceededLimitCount);
	}

	/// <summary>
	/// A new delegate over the same method equals the one added, because delegate equality compares
	/// target and method, so removal works. Closing and nulling the writer lets the next run start
	/// with progress output again.
	/// </summary>
	protected override void OnCancelled()
	{
		if (_objSessionExecutor != null)
		{
			_objSessionExecutor.RemoveCompletionCallback(new ExitHandler(OnStatementExecuting));
			_objSessionExecutor = null;
		}
		if (_objLineProcessor != null)
		{
			_objLineProcessor.RemoveLineHandler(new LabelHandler2(OnOutputLine));
			_objLineProcessor = null;
		}
		_objOverflowWriter?.Close();
		_objOverflowWriter = null;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override bool IsDirty()
	{
		return _workspace.GetSearchOptions().Metadata().GetEnabled();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override string GetFileName()
	{
		return _workspace.GetSearchOptions().Metadata().GetPath();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override int GetSelectedIndex()
	{
		return _workspace.GetSearchOptions().Metadata().GetPageSize();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public IDataTableEditor GetNodeMenu()
	{
		return _objHub;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.IEnumerable<string> GetDatabaseNames()
	{
		if (_objKeyspace == null)
		{
			yield break;
		}
		foreach (IGridRecord item in _objKeyspace.GetSessionNodes())
		{
			yield return item.GetName();
		}
	}

	[System.Runtime.CompilerServices.SpecialName]
	public System.Collections.Generic.IEnumerable<string> GetSchemaNames()
	{
		if (_objKeyspace == null)
		{
			yield break;
		}
		foreach (FileItem item in _objKeyspace.GetTableNodes())
		{
			yield return item.GetName();
		}
	}

	/// <summary>
	/// One binding must already be set, or building the tag throws. Both handler events fire so
	/// subscribers reload their name lists. base.Reset runs last, after the grid and panel state
	/// are updated.
	/// </summary>
	public override void Reset()
	{
		_intMainThreadId = System.Threading.Thread.CurrentThread.ManagedThreadId;
		// Each Reset adds these subscriptions; ExecuteCore removes them.
		_workspace.AddDropHandler(new DropHandler(OnWorkspaceItemChanged));
		_workspace.GetSearchOptions().Metadata().AddChanged(new SaveHandler(OnSettingsChanged));
		SetTag(((_objDatabase != null) ? _objDatabase.GetName() : _objKeyspace.GetName()) + EmbeddedStringTable.GetString(1324733850));
		// The results grid's table action runs on the bound keyspace, so a tab bound only to a
		// connection hides it.
		GetNodeMenu().GetCellOptions().SetVisible(_objKeyspace != null);
		_objExecutingQueryMainThreadStart?.Invoke();
		_objExecutingQueryMainThreadFinish?.Invoke();
		GetRightPanel().SetValue(GetDirtySetting());
		base.Reset();
	}

	/// <summary>
	/// Base work runs first, then the subscriptions added in Reset are detached.
	/// </summary>
	protected override void ExecuteCore()
	{
		base.ExecuteCore();
		_workspace.RemoveDropHandler(new DropHandler(OnWorkspaceItemChanged));
		_workspace.GetSearchOptions().Metadata().RemoveChanged(new SaveHandler(OnSettingsChanged));
	}

	protected override string GetSubtitleCore()
	{
		return NodeHelpers.BuildDescription(GetRowBase());
	}

	/// <summary>
	/// Validate runs when a bound node becomes inactive or is removed; changes to other nodes only
	/// notify subscribers by node type.
	/// </summary>
	private void OnWorkspaceItemChanged(IDocumentNode objWrkspcItemModel, ChangeKind intEventType)
	{
		if ((object)objWrkspcItemModel == _objKeyspace)
		{
			if (!_objKeyspace.IsActive() || intEventType == ChangeKind.Removed)
			{
				Validate();
			}
		}
		else if ((object)objWrkspcItemModel == _objDatabase)
		{
			if (!_objDatabase.IsActive() || intEventType == ChangeKind.Removed)
			{
				Validate();
			}
		}
		else
		{
			if ((object)objWrkspcItemModel is IGridRecord)
			{
				_objExecutingQueryMainThreadStart?.Invoke();
				return;
			}
			if ((object)objWrkspcItemModel is FileItem)
			{
				_objExecutingQueryMainThreadFinish?.Invoke();
			}
		}
	}

	/// <summary>
	/// Keyed by cluster and keyspace name when a keyspace is bound, otherwise by connection name;
	/// GetOrAdd creates the section on first use.
	/// </summary>
	private SchemaDefinition GetSchemaDefinition()
	{
		if (_objKeyspace != null)
		{
			return GetSettings().GetSections().GetOrAdd(_objKeyspace.GetCluster().GetName(), _objKeyspace.GetName());
		}
		return GetSettings().GetSections().GetOrAdd(_objDatabase.GetName());
	}

	private void OnSettingsChanged()
	{
		RaiseRefreshed();
	}

	/// <summary>
	/// A column is flagged as key when its name appears in the flattened filter list. With no
	/// keyspace bound, the null access is caught and an empty list is returned; any other failure
	/// returns the columns collected so far.
	/// </summary>
	public System.Collections.Generic.IEnumerable<SettingEntry> FindTables(string objTableModelName)
	{
		System.Collections.Generic.List<SettingEntry> tablePropertiesList = new System.Collections.Generic.List<SettingEntry>();
		try
		{
			IGridRecord tableModel = _objKeyspace.GetSessionNodes().FindByName(objTableModelName);
			if (tableModel == null)
			{
				return tablePropertiesList;
			}
			foreach (ItemValue columnModel in tableModel.GetRecordState().GetHandlers())
			{
				bool isPk = !(tableModel.GetRecordState().GetFilters()
					.ToFlatList()
					.IndexOf(columnModel.GetName()) == -1);
				tablePropertiesList.Add(new SettingEntry(columnModel.GetName(), columnModel.GetText(), isPk));
			}
		}
		catch (System.Exception)
		{
		}
		return tablePropertiesList;
	}

	private SyncSettings GetSettings()
	{
		return _workspace.GetSearchOptions().Metadata();
	}

	private bool GetDirtySetting()
	{
		return _workspace.GetSearchOptions().Metadata().GetDirty();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override System.Drawing.Color? GetAccentColor()
	{
		// Null when no connection is bound or it has no book.
		return _objDatabase?.GetBook()?.BackgroundColor();
	}

	[System.Runtime.CompilerServices.SpecialName]
	public override DocumentSource GetRowBase()
	{
		// The connection tab wins when both are bound, matching GetCurrentNode.
		return (DocumentSource)(object)GetCurrentNode();
	}

	private IDocumentNode GetCurrentNode()
	{
		if (_objDatabase != null)
		{
			return _objDatabase;
		}
		return _objKeyspace;
	}

	/// <summary>
	/// The keyspace's session wins over the connection's; with neither bound, this throws.
	/// </summary>
	private Cassandra.ISession GetSession()
	{
		if (_objKeyspace != null)
		{
			return _objKeyspace.GetSessionHandle();
		}
		return _objDatabase.GetCassandraSession();
	}

	/// <summary>
	/// Lock-free add: read the field, combine, then CompareExchange. If another thread swapped the
	/// field in between, the returned value differs and the loop retries with it.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void AddRefreshHandler(TablesChangedHandler handler)
	{
		TablesChangedHandler objCurrentHandler = _objExecutingQueryMainThreadStart;
		TablesChangedHandler objPrevCondition;
		do
		{
			objPrevCondition = objCurrentHandler;
			TablesChangedHandler objNewCondition = (TablesChangedHandler)System.Delegate.Combine(objPrevCondition, handler);
			objCurrentHandler = System.Threading.Interlocked.CompareExchange(ref _objExecutingQueryMainThreadStart, objNewCondition, objPrevCondition);
		}
		while ((object)objCurrentHandler != (object)objPrevCondition);
	}

	/// <summary>
	/// Delegate.Remove drops the last matching occurrence and yields null once the list is empty;
	/// the same retry loop applies.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveRefreshHandler(TablesChangedHandler handler)
	{
		TablesChangedHandler objCurrentHandler = _objExecutingQueryMainThreadStart;
		TablesChangedHandler objPrevCondition;
		do
		{
			objPrevCondition = objCurrentHandler;
			TablesChangedHandler objNewCondition = (TablesChangedHandler)System.Delegate.Remove(objPrevCondition, handler);
			objCurrentHandler = System.Threading.Interlocked.CompareExchange(ref _objExecutingQueryMainThreadStart, objNewCondition, objPrevCondition);
		}
		while ((object)objCurrentHandler != (object)objPrevCondition);
	}

	/// <summary>
	/// Same compare-exchange pattern, targeting the finish handler field.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void AddClosedHandler(ActionHandler3 handler)
	{
		ActionHandler3 objCurrentHandler = _objExecutingQueryMainThreadFinish;
		ActionHandler3 objPrevCondition;
		do
		{
			objPrevCondition = objCurrentHandler;
			ActionHandler3 objNewCondition = (ActionHandler3)System.Delegate.Combine(objPrevCondition, handler);
			objCurrentHandler = System.Threading.Interlocked.CompareExchange(ref _objExecutingQueryMainThreadFinish, objNewCondition, objPrevCondition);
		}
		while ((object)objCurrentHandler != (object)objPrevCondition);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveClosedHandler(ActionHandler3 handler)
	{
		ActionHandler3 objCurrentHandler = _objExecutingQueryMainThreadFinish;
		ActionHandler3 objPrevCondition;
		do
		{
			objPrevCondition = objCurrentHandler;
			ActionHandler3 objNewCondition = (ActionHandler3)System.Delegate.Remove(objPrevCondition, handler);
			objCurrentHandler = System.Threading.Interlocked.CompareExchange(ref _objExecutingQueryMainThreadFinish, objNewCondition, objPrevCondition);
		}
		while ((object)objCurrentHandler != (object)objPrevCondition);
	}

	/// <summary>
	/// Same compare-exchange pattern, targeting the executing-statement handler field.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void AddOpenedHandler(PairHandler handler)
	{
		PairHandler objCurrentHandler = _objQueryExecutingEventHandler;
		PairHandler objPrevCondition;
		do
		{
			objPrevCondition = objCurrentHandler;
			PairHandler objNewCondition = (PairHandler)System.Delegate.Combine(objPrevCondition, handler);
			objCurrentHandler = System.Threading.Interlocked.CompareExchange(ref _objQueryExecutingEventHandler, objNewCondition, objPrevCondition);
		}
		while ((object)objCurrentHandler != (object)objPrevCondition);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveOpenedHandler(PairHandler handler)
	{
		PairHandler objCurrentHandler = _objQueryExecutingEventHandler;
		PairHandler objPrevCondition;
		do
		{
			objPrevCondition = objCurrentHandler;
			PairHandler objNewCondition = (PairHandler)System.Delegate.Remove(objPrevCondition, handler);
			objCurrentHandler = System.Threading.Interlocked.CompareExchange(ref _objQueryExecutingEventHandler, objNewCondition, objPrevCondition);
		}
		while ((object)objCurrentHandler != (object)objPrevCondition);
	}

	/// <summary>
	/// Same compare-exchange pattern, targeting the output-line count handler field.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public void AddErrorHandler(IntAction handler)
	{
		IntAction objCurrentHandler = _objOnSelectLimitExceedHandler;
		IntAction objPrevCondition;
		do
		{
			objPrevCondition = objCurrentHandler;
			IntAction objNewCondition = (IntAction)System.Delegate.Combine(objPrevCondition, handler);
			objCurrentHandler = System.Threading.Interlocked.CompareExchange(ref _objOnSelectLimitExceedHandler, objNewCondition, objPrevCondition);
		}
		while ((object)objCurrentHandler != (object)objPrevCondition);
	}

	[System.Runtime.CompilerServices.SpecialName]
	public void RemoveErrorHandler(IntAction handler)
	{
		IntAction objCurrentHandler = _objOnSelectLimitExceedHandler;
		IntAction objPrevCondition;
		do
		{
			objPrevCondition = objCurrentHandler;
			IntAction objNewCondition = (IntAction)System.Delegate.Remove(objPrevCondition, handler);
			objCurrentHandler = System.Threading.Interlocked.CompareExchange(ref _objOnSelectLimitExceedHandler, objNewCondition, objPrevCondition);
		}
		while ((object)objCurrentHandler != (object)objPrevCondition);
	}
}
