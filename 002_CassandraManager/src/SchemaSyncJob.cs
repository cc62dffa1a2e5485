/*
 * Copies one source table into a table in a keyspace the user picks, through a set of observable
 * fields meant for binding. The constructor wires the fields together: choosing a cluster calls
 * LoadCluster, which opens that cluster's workbook on a thread-pool task and fills the keyspace
 * list, and each input change calls UpdateState to enable or lock the controls based on the
 * running and loading flags. AttachRecord must run before a copy starts, because it sets document
 * and sourceTable. StartCopy checks the target, then runs PrepareSession, CreateTargetTable and
 * CopyRows on a pool task and checks the shared cancellation token between the steps; Stop cancels
 * that token. Log lines, errors and the start and finish signals go out through four delegate
 * fields whose add and remove methods use compare-exchange loops instead of locks.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

internal sealed class SchemaSyncJob : CommandBase2, IRecordView2, IViewItem
{
	private readonly StateModel startCommand;

	private readonly StateModel stopCommand;

	private readonly ObservableText sourceTableText;

	private readonly ValueSource clusterChoice;

	private readonly ObservableText statusText;

	private readonly ValueSource keyspaceChoice;

	private readonly ObservableText targetTableText;

	private readonly BooleanItem replaceExisting;

	private readonly ValueSource workerCountChoice;

	private readonly ObservableText rowCountText;

	private readonly ObservableText rateText;

	private StateHandler started;

	private StateHandler finished;

	private FlagHandler2 messageLogged;

	private LogHandler3 errorLogged;

	private readonly IDocumentController controller;

	private IDocumentModel document;

	private ClientOptions sourceTable;

	/// <summary>
	/// Both flags are volatile because the copy's pool thread and the caller's thread both read
	/// them.
	/// </summary>
	private volatile bool running;

	private volatile bool loading;

	/// <summary>
	/// A new source is created for each copy and set back to null in StartCopy's finally block, so
	/// Stop does nothing to it when no copy is running.
	/// </summary>
	private CancellationTokenSource cancellation;

	private IWorkbook targetWorkbook;

	/// <summary>
	/// These two fields throttle ReportProgress. CopyRows resets them before each copy.
	/// </summary>
	private DateTime lastProgressTime;

	private int lastProgressCount;

	// The worker counts offered; the keyspace copy (BatchRunner) offers the same.
	internal static readonly string[] WorkerCounts = new string[7]
	{
		EmbeddedStringTable.GetString(1324677476),
		EmbeddedStringTable.GetString(1324672478),
		EmbeddedStringTable.GetString(1324677378),
		EmbeddedStringTable.GetString(1324723655),
		EmbeddedStringTable.GetString(1324734141),
		EmbeddedStringTable.GetString(1324667706),
		EmbeddedStringTable.GetString(1324734100)
	};

	public SchemaSyncJob(IDocumentController documentController)
	{
		controller = ((documentController != null) ? documentController : throw new ArgumentNullException(EmbeddedStringTable.GetString(1324721739)));
		// The handler is removed again in ExecuteCore.
		controller.AddDropHandler(OnDocumentChanged);
		startCommand = new StateModel(StartCopy);
		stopCommand = new StateModel(Stop);
		sourceTableText = new ObservableText();
		// The source table name is shown but can never be edited.
		GetRowEditor().SetEditable(false);
		// The cluster choices are the names of the controller's selected nodes, with an empty
		// initial selection.
		clusterChoice = new ValueSource(string.Empty, controller.GetSelectedNodes().Select((ChoiceValue choice) => choice.GetName()));
		GetRowCollection().Subscribe(OnClusterChanged);
		keyspaceChoice = new ValueSource(string.Empty);
		GetCellCollection().Subscribe(delegate
		{
			UpdateState();
		});
		targetTableText = new ObservableText();
		GetHeaderEditor().Subscribe(OnTargetTableChanged);
		statusText = new ObservableText(string.Empty);
		replaceExisting = new BooleanItem(false);
		// The default worker count uses the same string entry as the fourth WorkerCounts item.
		workerCountChoice = new ValueSource(EmbeddedStringTable.GetString(1324723655), WorkerCounts);
		rowCountText = new ObservableText();
		rateText = new ObservableText();
	}

	/// <summary>
	/// This is async void, so any exception not caught inside is not seen by the caller. The
	/// loading flag locks the inputs while the workbook opens.
	/// </summary>
	private async void LoadCluster(string clusterName)
	{
		loading = true;
		UpdateState();
		try
		{
			// Any earlier target workbook is reset before the field is replaced.
			CloseTarget();
			IWorkbook workbook = controller.FindNode(clusterName) ?? throw new Exception(EmbeddedStringTable.GetString(1324721802) + clusterName + EmbeddedStringTable.GetString(1324659728));
			targetWorkbook = new QueryTab(new ExportOptions3(workbook.GetBook()), controller, true, true);
			GetCellEditor().SetValue(EmbeddedStringTable.GetString(1324721787) + clusterName + EmbeddedStringTable.GetString(1324723418));
			// The workbook opens on a pool thread; the lists are filled only after that finishes.
			await Task.Run(OpenTarget);
			if (IsReadOnly())
			{
				CloseTarget();
			}
			else
			{
				GetCellEditor().SetValue(string.Empty);
				// The keyspace list is replaced with the new workbook's model names, and the
				// selection is cleared so the user has to pick again.
				GetCellCollection().SetValues(targetWorkbook.GetModels().GetNames().ToArray());
				GetCellCollection().SetValue(string.Empty);
			}
		}
		catch (Exception ex)
		{
			// If IsReadOnly is true, the error is not shown and the method returns at once.
			if (IsReadOnly())
			{
				return;
			}
			GetCellEditor().SetValue(EmbeddedStringTable.GetString(1324721745) + AppEnvironment.GetExceptionText(ex));
			GetCellCollection().SetValues(new string[0]);
			GetCellCollection().SetValue(string.Empty);
		}
		loading = false;
		UpdateState();
	}

	private void CloseTarget()
	{
		// Does nothing when no workbook has been loaded or it is already inactive.
		if (targetWorkbook != null && targetWorkbook.IsActive())
		{
			targetWorkbook.Reset();
		}
	}

	public void AttachRecord(IGridRecord record)
	{
		if (record == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324721716));
		}
		// A record without a model is rejected with an ArgumentNullException that has no parameter
		// name.
		document = record.GetModel() ?? throw new ArgumentNullException();
		sourceTable = new ClientOptions(record.GetRecordState());
		// Cluster, keyspace and target name are filled from the source, and the target gets the
		// source name plus a fixed suffix.
		SetTag(sourceTable.GetName() + EmbeddedStringTable.GetString(1324721697));
		GetRowEditor().SetValue(sourceTable.GetName());
		GetRowCollection().SetValue(document.GetCluster().GetName());
		GetCellCollection().SetValue(document.GetName());
		GetHeaderEditor().SetValue(sourceTable.GetName() + EmbeddedStringTable.GetString(1324721680));
		Reset();
		UpdateState();
	}

	protected override bool CanExecuteCore()
	{
		// A running copy is cancelled, and the check always allows the command.
		if (running)
		{
			Stop();
		}
		return true;
	}

	protected override void ExecuteCore()
	{
		// Unsubscribes from document changes and closes the target workbook.
		controller.RemoveDropHandler(OnDocumentChanged);
		CloseTarget();
	}

	protected override string GetSubtitleCore()
	{
		return NodeHelpers.BuildDescription(GetRowBase());
	}

	private async void StartCopy()
	{
		// Order matters: the flag and token must exist before UpdateState hides Start and shows
		// Stop.
		running = true;
		cancellation = new CancellationTokenSource();
		UpdateState();
		started?.Invoke();
		Log(DateTime.Now.ToString(EmbeddedStringTable.GetString(1324733417)) + EmbeddedStringTable.GetString(1324721907), true);
		SessionNode target = null;
		try
		{
			// Writing back into the same cluster and keyspace under a name that matches the source
			// when compared in lower case is refused; for example, a source "Users" and a target
			// "users" in the same keyspace throws.
			if (IsSameTarget() && GetHeaderEditor().GetValue().ToLower() == sourceTable.GetName().ToLower())
			{
				throw new Exception(EmbeddedStringTable.GetString(1324721900));
			}
			// This is null both when the keyspace is missing and when the model found is not a
			// SessionNode.
			target = targetWorkbook.GetModels().FindByName(GetCellCollection().GetValue()) as SessionNode;
			if (target == null)
			{
				throw new Exception(EmbeddedStringTable.GetString(1324721843) + GetCellCollection().GetValue() + EmbeddedStringTable.GetString(1324659728));
			}
			ClientOptions result = await CopyAsync(target);
			OpenResult(result);
		}
		catch (Exception ex)
		{
			// Cancellation exceptions end up here as well, so a stopped copy is reported through
			// the error handlers.
			LogError(AppEnvironment.GetExceptionText(ex));
		}
		finally
		{
			running = false;
			UpdateState();
			Log(DateTime.Now.ToString(EmbeddedStringTable.GetString(1324733417)) + EmbeddedStringTable.GetString(1324721838), true);
			cancellation = null;
			// The target session is reset whether the copy succeeded or failed.
			if (target != null && target.IsActive())
			{
				target.Reset();
			}
		}
		// This is raised after the finally block, so it follows success, a caught failure or a
		// cancellation.
		finished?.Invoke();
	}

	private bool IsSameTarget()
	{
		// Uses case-sensitive comparison, unlike the name check in StartCopy.
		if (GetRowCollection().GetValue() == document.GetCluster().GetName())
		{
			return GetCellCollection().GetValue() == document.GetName();
		}
		return false;
	}

	private void OpenResult(ClientOptions table)
	{
		// The result is looked up again through the controller, and the method returns without
		// action if the workbook or model is missing or inactive.
		IWorkbook workbook = controller.FindNode(GetRowCollection().GetValue());
		if (workbook == null || !workbook.IsActive())
		{
			return;
		}
		IDocumentModel model = workbook.GetModels().FindByName(GetCellCollection().GetValue());
		if (model != null && model.IsActive())
		{
			controller.CreateCursor(model, table);
		}
	}

	private Task<ClientOptions> CopyAsync(SessionNode target)
	{
		// The token is taken before Task.Run. If it is already cancelled, the task never starts.
		// Between steps, it only stops the copy at the two checks below.
		CancellationToken token = cancellation.Token;
		return Task.Run(delegate
		{
			PrepareSession(target);
			token.ThrowIfCancellationRequested();
			ClientOptions table = CreateTargetTable(target);
			token.ThrowIfCancellationRequested();
			CopyRows(target, table);
			// The returned options come from the target's own lookup by name, not from the local
			// copy.
			return target.LookupSession(table.GetName());
		}, token);
	}

	private void CopyRows(SessionNode target, ClientOptions table)
	{
		// With DateTime.MinValue as the start time, the first progress call always gets past the
		// one-second throttle.
		lastProgressTime = DateTime.MinValue;
		lastProgressCount = 0;
		Log(EmbeddedStringTable.GetString(1324721693), false);
		RowPipeline pipeline = new RowPipeline(document, target);
		// int.Parse throws if the selected worker count is not an integer string.
		pipeline.SetWorkerCount(int.Parse(GetColumnCollection().GetValue()));
		pipeline.AddProgressHandler(ReportProgress);
		long num = pipeline.StreamRows(sourceTable, table.GetName(), cancellation.Token);
		Log(EmbeddedStringTable.GetString(1324722163) + num + EmbeddedStringTable.GetString(1324722949), false);
	}

	/// <summary>
	/// Updates the displayed values at most once per second. For example, 5000 rows last time, 8000
	/// now and 1500 ms elapsed gives 3000 / 1500 * 1000 = 2000 per second. The rate is left
	/// unchanged when the count has not grown.
	/// </summary>
	private void ReportProgress(int count)
	{
		TimeSpan timeSpan = DateTime.Now - lastProgressTime;
		double totalMilliseconds = timeSpan.TotalMilliseconds;
		if (totalMilliseconds >= 1000.0)
		{
			GetFooterEditor().SetValue(count.ToString(System.Globalization.CultureInfo.InvariantCulture));
			if (count > lastProgressCount)
			{
				GetGroupEditor().SetValue(((double)(count - lastProgressCount) / totalMilliseconds * 1000.0).ToString(EmbeddedStringTable.GetString(1324672438)) + EmbeddedStringTable.GetString(1324722129));
			}
			lastProgressTime = DateTime.Now;
			lastProgressCount = count;
		}
	}

	private ClientOptions CreateTargetTable(SessionNode target)
	{
		SqlScriptBuilder builder = new SqlScriptBuilder(target.GetOptions());
		if (target.GetSessionNodes().FindByName(GetHeaderEditor().GetValue()) != null)
		{
			// An existing table with the target name stops the copy unless the replace option is
			// checked. If it is checked, the statement from FormatKeyPair runs first.
			if (!GetReplaceExisting().GetValue())
			{
				throw new Exception(EmbeddedStringTable.GetString(1324722089) + GetHeaderEditor().GetValue() + EmbeddedStringTable.GetString(1324670666));
			}
			Log(EmbeddedStringTable.GetString(1324722140) + GetHeaderEditor().GetValue() + EmbeddedStringTable.GetString(1324733436), false);
			string value = builder.FormatKeyPair(target.GetName(), GetHeaderEditor().GetValue());
			target.SelectKeyspace(value);
			Log(EmbeddedStringTable.GetString(1324671570), false);
		}
		Log(EmbeddedStringTable.GetString(1324722051) + GetHeaderEditor().GetValue() + EmbeddedStringTable.GetString(1324733436), false);
		// table and result are the same object: a copy of the source definition under the new
		// name.
		ClientOptions table = new ClientOptions(sourceTable);
		table.SetName(GetHeaderEditor().GetValue());
		ClientOptions result = table;
		result.ResetNonMatching(target.GetOptions());
		IDictionary<string, FilterRule> dictionary = target.GetSignatureMap();
		foreach (FilterRule item in result.GetRules())
		{
			// Each rule name is made unique against the target's signature map, and renamed rules
			// are added to the map so later rules in this loop avoid those names too.
			string text = NodeHelpers.CreateUniqueName(dictionary.Keys, item.GetName(), false);
			if (item.GetName() != text)
			{
				item.SetName(text);
				dictionary[text] = item;
			}
		}
		CqlStatement statement = builder.BuildScript(result);
		target.SelectKeyspace(statement, 0);
		Log(EmbeddedStringTable.GetString(1324671570), false);
		return result;
	}

	private void PrepareSession(SessionNode target)
	{
		Log(EmbeddedStringTable.GetString(1324722020) + target.GetName() + EmbeddedStringTable.GetString(1324733436), false);
		// The same Begin, End, SetState sequence as OpenTarget, here applied to the target
		// session.
		ExecutionResult state = target.GetState();
		state.Begin();
		state.End();
		target.SetState(state);
		Log(EmbeddedStringTable.GetString(1324671570), false);
	}

	private void Stop()
	{
		// Only signals the token; running stays true until StartCopy's finally block clears it.
		if (cancellation != null)
		{
			cancellation.Cancel();
		}
		UpdateState();
	}

	private void UpdateState()
	{
		GetStartCommand().SetVisible(!running);
		// Start is enabled only when the cluster, keyspace and target name are all set and no load
		// or copy is in progress.
		GetStartCommand().SetEnabled(!GetRowCollection().IsEmpty() && !GetCellCollection().IsEmpty() && !GetHeaderEditor().IsEmpty() && !running && !loading);
		GetRowCollection().SetEditable(!loading && !running);
		GetCellCollection().SetEditable(!loading && !running);
		GetHeaderEditor().SetEditable(!loading && !running);
		GetReplaceExisting().SetEditable(!loading && !running);
		GetColumnCollection().SetEditable(!loading && !running);
		// The stop command is shown and enabled only while a copy runs.
		GetRowSource().SetVisible(running);
		GetRowSource().SetEnabled(running);
	}

	private void OnDocumentChanged(IDocumentNode node, ChangeKind msg)
	{
		// Other nodes are ignored. For this document, Validate runs when it is inactive or when
		// the change kind is Removed.
		if (node != document)
		{
			return;
		}
		if (document.IsActive())
		{
			ChangeKind kind = msg;
			if (kind != ChangeKind.Removed)
			{
				return;
			}
		}
		Validate();
	}

	private void LogError(string message)
	{
		errorLogged?.Invoke(message);
	}

	private void Log(string message, bool important)
	{
		// Does nothing when no handler is attached.
		messageLogged?.Invoke(message, important);
	}

	public override DocumentSource GetRowBase()
	{
		return document;
	}

	public StateModel GetStartCommand()
	{
		return startCommand;
	}

	/// <summary>
	/// Returns the stop command.
	/// </summary>
	public StateModel GetRowSource()
	{
		return stopCommand;
	}

	/// <summary>
	/// The accessors from here to GetGroupEditor map, in order, to the source name, cluster,
	/// status, keyspace, target name, replace flag, worker count, row count and rate fields.
	/// </summary>
	public ObservableText GetRowEditor()
	{
		return sourceTableText;
	}

	public ValueSource GetRowCollection()
	{
		return clusterChoice;
	}

	public ObservableText GetCellEditor()
	{
		return statusText;
	}

	public ValueSource GetCellCollection()
	{
		return keyspaceChoice;
	}

	public ObservableText GetHeaderEditor()
	{
		return targetTableText;
	}

	public BooleanItem GetReplaceExisting()
	{
		return replaceExisting;
	}

	public ValueSource GetColumnCollection()
	{
		return workerCountChoice;
	}

	public ObservableText GetFooterEditor()
	{
		return rowCountText;
	}

	public ObservableText GetGroupEditor()
	{
		return rateText;
	}

	public override Color? GetAccentColor()
	{
		// document is null until AttachRecord runs, so calling this earlier throws.
		return document.GetCluster().GetBook().BackgroundColor();
	}

	public void AddKeyHandler(StateHandler handler)
	{
		// Reads the delegate, combines it with the new handler and swaps it in only if no other
		// thread changed it meanwhile, retrying otherwise. This method and the next act on the
		// start signal; the Mouse pair acts on the finish signal, the Paint pair on log lines and
		// the Loaded pair on errors.
		StateHandler current = started;
		StateHandler previous;
		do
		{
			previous = current;
			StateHandler value = (StateHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref started, value, previous);
		}
		while (current != previous);
	}

	public void RemoveKeyHandler(StateHandler handler)
	{
		StateHandler current = started;
		StateHandler previous;
		do
		{
			previous = current;
			StateHandler value = (StateHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref started, value, previous);
		}
		while (current != previous);
	}

	public void AddMouseHandler(StateHandler handler)
	{
		StateHandler current = finished;
		StateHandler previous;
		do
		{
			previous = current;
			StateHandler value = (StateHandler)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref finished, value, previous);
		}
		while (current != previous);
	}

	public void RemoveMouseHandler(StateHandler handler)
	{
		StateHandler current = finished;
		StateHandler previous;
		do
		{
			previous = current;
			StateHandler value = (StateHandler)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref finished, value, previous);
		}
		while (current != previous);
	}

	public void AddPaintHandler(FlagHandler2 handler)
	{
		FlagHandler2 current = messageLogged;
		FlagHandler2 previous;
		do
		{
			previous = current;
			FlagHandler2 value = (FlagHandler2)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref messageLogged, value, previous);
		}
		while (current != previous);
	}

	public void RemovePaintHandler(FlagHandler2 handler)
	{
		FlagHandler2 current = messageLogged;
		FlagHandler2 previous;
		do
		{
			previous = current;
			FlagHandler2 value = (FlagHandler2)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref messageLogged, value, previous);
		}
		while (current != previous);
	}

	public void AddLoadedHandler(LogHandler3 handler)
	{
		LogHandler3 current = errorLogged;
		LogHandler3 previous;
		do
		{
			previous = current;
			LogHandler3 value = (LogHandler3)Delegate.Combine(previous, handler);
			current = Interlocked.CompareExchange(ref errorLogged, value, previous);
		}
		while (current != previous);
	}

	public void RemoveLoadedHandler(LogHandler3 handler)
	{
		LogHandler3 current = errorLogged;
		LogHandler3 previous;
		do
		{
			previous = current;
			LogHandler3 value = (LogHandler3)Delegate.Remove(previous, handler);
			current = Interlocked.CompareExchange(ref errorLogged, value, previous);
		}
		while (current != previous);
	}

	private void OnClusterChanged(string value)
	{
		// The argument is ignored; the current selection is read instead.
		LoadCluster(GetRowCollection().GetValue());
	}

	private void OnTargetTableChanged(string value)
	{
		UpdateState();
	}

	private void OpenTarget()
	{
		// Runs on a pool thread from LoadCluster.
		ExecutionResult state = targetWorkbook.GetState();
		state.Begin();
		state.End();
		targetWorkbook.SetState(state);
	}
}
