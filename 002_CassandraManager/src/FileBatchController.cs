/*
 * Drives a step-by-step export of one or more tables of a document to files in CSV, JSON, XML or
 * Excel form. Advance and GoBack move the wizard through the BatchStage values Tables, Target,
 * Options and Running, and UpdateCommands re-enables the four commands after each change.
 * StartExport stacks the selected tables and starts up to four BackgroundQueueRunner instances.
 * When a runner's table ends, it asks OnItemRequested for the next one under runnersLock, and the
 * last runner to detach clears the running flag. Status and progress lines are batched through
 * AppendLog to log subscribers, and CreateWriter reads the option editors through the getter
 * methods each time a table's processor is built.
 */
using System.Linq;

internal sealed partial class FileBatchController : CommandBase2, IFileBatchController, IViewItem {
    #region Fields
    private readonly IOptionsSet startCommand;
    private readonly IOptionsSet stopCommand;
    private readonly IOptionsSet backCommand;
    private readonly IOptionsSet nextCommand;
    private readonly BooleanItem jsonFormat;
    private readonly BooleanItem xmlFormat;
    private readonly BooleanItem csvFormat;
    private readonly BooleanItem excelFormat;
    private readonly ValueSource targetFolder;
    private readonly ObservableText targetFile;
    private readonly BooleanItem overwrite;
    private readonly ValueSource csvDelimiter;
    private readonly ValueSource csvRecordSeparator;
    private readonly BooleanItem csvWriteHeader;
    private readonly ValueSource csvEncoding;
    private readonly ValueSource csvQuote;
    private readonly BooleanItem jsonIndent;
    private readonly ValueSource jsonEncoding;
    private readonly BooleanItem jsonFirstRow;
    private readonly BooleanItem xmlIndent;
    private readonly ValueSource xmlEncoding;
    private readonly BooleanItem excelWriteHeader;
    private readonly ObservableText excelSheetName;
    /// <summary>
    /// Raised by SetState on every stage change; subscribers are added and removed through
    /// AddRowAdded and RemoveRowAdded.
    /// </summary>
    private Opener stateChanged;
    /// <summary>
    /// Raised by each StartExport before the stage becomes Running; managed through AddRowChanged
    /// and RemoveRowChanged.
    /// </summary>
    private Opener started;
    /// <summary>
    /// Receives the batches of lines that AppendLog flushes; managed through AddGroupChanged and
    /// RemoveGroupChanged.
    /// </summary>
    private LogLinesHandler logAdded;
    private IDocumentModel document;
    private readonly IDocumentController controller;
    private readonly IKeyedLookup lookup;
    private readonly IIdentityInfo identity;
    private readonly Logger logger;
    /// <summary>
    /// Set only by BindWithKey. When it is set, its table is listed first among the available
    /// tables, and CreateProcessor reads that table from the host instead of from the document.
    /// </summary>
    private IScriptHost scriptHost;
    private BatchStage state;
    /// <summary>
    /// List order is export order. A count of exactly one switches the target from a folder to a
    /// single file (see UpdateTargetVisibility).
    /// </summary>
    private readonly System.Collections.Generic.List<string> selectedTables;
    private readonly System.Collections.Generic.List<string> availableTables;
    /// <summary>
    /// Keyed by encoding name. CreateWriter turns the chosen name back into an Encoding through this
    /// list.
    /// </summary>
    private readonly System.Collections.Generic.SortedList<string, System.Text.EncodingInfo> encodings;
    /// <summary>
    /// Created anew by each StartExport. OnItemRequested stops handing out tables once it is
    /// cancelled, and the token is also passed to every runner.
    /// </summary>
    private System.Threading.CancellationTokenSource cancellation;
    /// <summary>
    /// Captured when the export starts, so the final UpdateCommands can be posted back to that
    /// thread from a runner thread.
    /// </summary>
    private System.Threading.SynchronizationContext syncContext;
    /// <summary>
    /// Volatile because runner threads clear it while the UI thread reads it.
    /// </summary>
    private volatile bool running;
    /// <summary>
    /// Filled in reverse so that pops come out in selection order. Example: selected [A, B, C]
    /// pushes C, B, A, and the first pop returns A.
    /// </summary>
    private readonly System.Collections.Generic.Stack<string> pendingTables;
    /// <summary>
    /// Guarded by runnersLock. The export is over when this list becomes empty.
    /// </summary>
    private System.Collections.Generic.List<BackgroundQueueRunner> runners;
    /// <summary>
    /// Lines waiting for the next flush; guarded by logLock.
    /// </summary>
    private readonly System.Collections.Generic.List<SelectionInfo> pendingLog;
    /// <summary>
    /// Reset to MinValue at start, so the first throttled line after a start is flushed
    /// immediately.
    /// </summary>
    private System.DateTime lastFlush;
    /// <summary>
    /// This is the initial value of all three encoding pickers. It has to be an EncodingName present
    /// in the encodings list, or the first export with the default throws on lookup.
    /// </summary>
    private readonly string defaultEncodingName = System.Text.Encoding.UTF8.EncodingName;
    private readonly object runnersLock = new object();
    private readonly object logLock = new object();
    /// <summary>
    /// The keys of delimiters, quotes and recordSeparators are the choices offered by the matching
    /// CSV pickers, and CreateWriter turns the chosen key back into the character or string. Each
    /// picker's initial value is one of these keys.
    /// </summary>
    private readonly System.Collections.Generic.SortedList<string, char> delimiters = new System.Collections.Generic.SortedList<string, char>(){{ EmbeddedStringTable.GetString(1324726319), ',' }, { EmbeddedStringTable.GetString(1324726303), ';' }, { EmbeddedStringTable.GetString(1324726771), '\t' }, { EmbeddedStringTable.GetString(1324726752), ' ' }};
    private readonly System.Collections.Generic.SortedList<string, char> quotes = new System.Collections.Generic.SortedList<string, char>(){{ EmbeddedStringTable.GetString(1324665170), '"' }, { EmbeddedStringTable.GetString(1324673351), '\'' }, { EmbeddedStringTable.GetString(1324726736), '`' }};
    private readonly System.Collections.Generic.SortedList<string, string> recordSeparators = new System.Collections.Generic.SortedList<string, string>(){{ EmbeddedStringTable.GetString(1324726744), EmbeddedStringTable.GetString(1324675686) }, { EmbeddedStringTable.GetString(1324726732), EmbeddedStringTable.GetString(1324675268) }};
    #endregion
    #region Constructors
    /// <summary>
    /// Every dependency is required. The constructor builds the encoding list before the pickers
    /// that use its keys, wires the four format flags so that checking one unchecks the rest, and
    /// registers for document changes until ExecuteCore. The closing UpdateCommands leaves only
    /// Next governed by the selection, and it is off because no table is chosen yet.
    /// </summary>
    public FileBatchController(IDocumentController controller, IKeyedLookup lookup, IIdentityInfo identity, Logger logger) {
        this.controller = controller ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726717));
        this.lookup = lookup ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726694));
        this.identity = identity ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726675));
        this.logger = logger ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726684));
        this.encodings = new System.Collections.Generic.SortedList<string, System.Text.EncodingInfo>();
        // The encoding indexer overwrites, so when two encodings share an EncodingName the last one
        // enumerated wins and only one entry is offered. (EncodingInfo.DisplayName differs from
        // EncodingName under Mono.)
        foreach (System.Text.EncodingInfo encoding in System.Text.Encoding.GetEncodings()) {
            this.encodings[encoding.GetEncoding().EncodingName] = encoding;
        }
        // GetRowA, GetRowB, GetRowC and GetRowD return start, stop, back and next in that order,
        // and UpdateCommands enables them by those getters.
        this.startCommand = new StateModel(new StopHandler(this.StartExport));
        this.stopCommand = new StateModel(new StopHandler(this.StopExport));
        this.backCommand = new StateModel(new StopHandler(this.GoBack));
        this.nextCommand = new StateModel(new StopHandler(this.Advance));
        // Only a true value does anything, because SelectFormat returns at once on false.
        // Unchecking a format therefore leaves the other flags as they are.
        this.jsonFormat = new BooleanItem(false);
        this.GetColumnB().Subscribe(new Callback<bool>((bool on) => {
            this.SelectFormat(on, OutputFormat.Json);
        } ));
        this.xmlFormat = new BooleanItem(false);
        this.GetColumnC().Subscribe(new Callback<bool>(this.OnXmlFormatChanged));
        this.csvFormat = new BooleanItem(false);
        this.GetColumnA().Subscribe(new Callback<bool>((bool on) => {
            this.SelectFormat(on, OutputFormat.Csv);
        } ));
        this.excelFormat = new BooleanItem(false);
        this.GetColumnD().Subscribe(new Callback<bool>(this.OnExcelFormatChanged));
        // Folder and single-file changes refresh the commands, because Next in the Target stage
        // depends on whichever of the two is visible.
        this.targetFolder = new ValueSource(string.Empty);
        this.GetCellG().Subscribe(new Callback<string>(this.OnTargetFolderChanged));
        this.targetFile = new ObservableText(string.Empty);
        this.GetComboB().Subscribe(new Callback<string>(this.OnTargetFileChanged));
        this.overwrite = new BooleanItem(false);
        this.csvDelimiter = new ValueSource(EmbeddedStringTable.GetString(1324726319), (System.Collections.Generic.IEnumerable<string>)this.delimiters.Keys);
        this.csvRecordSeparator = new ValueSource(EmbeddedStringTable.GetString(1324726744), (System.Collections.Generic.IEnumerable<string>)this.recordSeparators.Keys);
        this.csvQuote = new ValueSource(EmbeddedStringTable.GetString(1324665170), (System.Collections.Generic.IEnumerable<string>)this.quotes.Keys);
        this.csvEncoding = new ValueSource(this.defaultEncodingName, (System.Collections.Generic.IEnumerable<string>)this.encodings.Keys);
        this.csvWriteHeader = new BooleanItem(true);
        this.jsonIndent = new BooleanItem(true);
        this.jsonEncoding = new ValueSource(this.defaultEncodingName, (System.Collections.Generic.IEnumerable<string>)this.encodings.Keys);
        this.jsonFirstRow = new BooleanItem(false);
        this.xmlIndent = new BooleanItem(true);
        this.xmlEncoding = new ValueSource(this.defaultEncodingName, (System.Collections.Generic.IEnumerable<string>)this.encodings.Keys);
        this.excelWriteHeader = new BooleanItem(true);
        this.excelSheetName = new ObservableText(EmbeddedStringTable.GetString(1324676092));
        this.state = BatchStage.Tables;
        this.selectedTables = new System.Collections.Generic.List<string>();
        this.availableTables = new System.Collections.Generic.List<string>();
        this.pendingLog = new System.Collections.Generic.List<SelectionInfo>();
        this.pendingTables = new System.Collections.Generic.Stack<string>();
        // The same handler is removed in ExecuteCore. Delegates built from the same instance
        // method on the same target compare equal, so the removal matches.
        this.controller.AddDropHandler(new DropHandler(this.OnDocumentChanged));
        this.UpdateCommands();
    }
    #endregion
    #region Methods
    /// <summary>
    /// With a record, that table is preselected and the wizard skips straight to the Target stage.
    /// Without one, it opens on the table list.
    /// </summary>
    public void BindWithBag(IDocumentModel a, IGridRecord record) {
        this.Attach(a);
        if (record != null) {
            this.selectedTables.Add(record.GetName());
            this.Advance();
        }
        this.UpdateCommands();
        this.UpdateTargetVisibility();
        base.Reset();
    }
    /// <summary>
    /// The host's table is first renamed to a name unique among the document's session nodes. This
    /// matters because Attach lists it next to those names, and CreateProcessor tells the host's
    /// table apart by name.
    /// </summary>
    public void BindWithKey(IDocumentModel a, IScriptHost host) {
        this.scriptHost = host ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726665));
        this.scriptHost.TableName(a.GetSessionNodes().MakeUniqueName(this.scriptHost.TableName(), true));
        this.Attach(a);
        this.selectedTables.Add(this.scriptHost.TableName());
        this.Advance();
        this.UpdateCommands();
        this.UpdateTargetVisibility();
        base.Reset();
    }
    /// <summary>
    /// Shared setup for both Bind methods. It refreshes the available tables, loads the recent
    /// folders for this document and picks the first one, and defaults the format to CSV.
    /// </summary>
    private void Attach(IDocumentModel a) {
        this.document = a ?? throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324726642));
        this.SetTag(this.document.GetName() + EmbeddedStringTable.GetString(1324726655));
        if (this.identity.IsTrusted()) {
            this.logger.Write(EmbeddedStringTable.GetString(1324726608));
        }
        this.availableTables.Clear();
        if (this.scriptHost != null)
            this.availableTables.Add(this.scriptHost.TableName());
        this.availableTables.AddRange(this.document.GetSessionNodes().GetNames());
        // The history comes from GetRecentSettings, which is keyed by cluster name and document
        // name.
        this.GetCellG().SetValues(this.GetRecentSettings().GetRecentItems().ToArray());
        if (this.GetCellG().GetValues().Length != 0)
            this.GetCellG().Assign(this.GetCellG().GetValues()[0]);
        this.SelectFormat(true, OutputFormat.Csv);
    }
    /// <summary>
    /// Appends at the end, so export order follows the order in which tables were selected.
    /// </summary>
    public void SetFilter(string a) {
        this.selectedTables.Add(a);
        this.UpdateCommands();
        this.UpdateTargetVisibility();
    }
    /// <summary>
    /// Removes the first occurrence of the name.
    /// </summary>
    public void SetSort(string a) {
        int index = this.selectedTables.IndexOf(a);
        this.selectedTables.RemoveAt(index);
        this.UpdateCommands();
        this.UpdateTargetVisibility();
    }
    /// <summary>
    /// With exactly one table the single-file box is shown; with zero or several, the folder picker
    /// is shown. CreateWriter decides how to build the path by checking which of the two is
    /// visible.
    /// </summary>
    private void UpdateTargetVisibility() {
        // The bound editors' labels follow their visibility.
        this.GetCellG().SetVisible(this.selectedTables.Count != 1);
        this.GetComboB().SetVisible(this.selectedTables.Count == 1);
    }
    /// <summary>
    /// While an export runs, the user is asked to confirm. Declining keeps the export and returns
    /// false; confirming only requests cancellation through StopExport.
    /// </summary>
    protected override bool CanExecuteCore() {
        if (this.running) {
            if (!this.lookup.Confirm(EmbeddedStringTable.GetString(1324726594)))
                return false;
            this.StopExport();
        }
        return true;
    }
    /// <summary>
    /// Unhooks the document handler and stops a running export. It then stores the folder in the
    /// recent list and the single file's directory as the selected item, which Advance uses to
    /// prefill the next single-file path.
    /// </summary>
    protected override void ExecuteCore() {
        this.controller.RemoveDropHandler(new DropHandler(this.OnDocumentChanged));
        if (this.running)
            this.StopExport();
        if (!this.GetCellG().IsEmpty())
            this.GetRecentSettings().AddRecent(this.GetCellG().Current());
        if (!this.GetComboB().IsEmpty())
            this.GetRecentSettings().SetSelectedItem(System.IO.Path.GetDirectoryName(this.GetComboB().Current()));
    }
    protected override string GetSubtitleCore() {
        return NodeHelpers.BuildDescription(this.document);
    }
    /// <summary>
    /// On true, sets every flag, so only the chosen format stays checked. The false values this
    /// assigns come back through the other callbacks, which return at once.
    /// </summary>
    private void SelectFormat(bool a, OutputFormat format) {
        if (!a)
            return;
        this.GetColumnB().Assign(format == OutputFormat.Json);
        this.GetColumnC().Assign(format == OutputFormat.Xml);
        this.GetColumnA().Assign(format == OutputFormat.Csv);
        this.GetColumnD().Assign(format == OutputFormat.Excel);
    }
    /// <summary>
    /// Back needs an idle wizard past Tables, Start needs the Options stage, and Stop needs a
    /// running export. Next depends on the stage. Example: three tables selected in Target with an
    /// empty folder shows the folder picker empty, so Next is off.
    /// </summary>
    private void UpdateCommands() {
        this.GetRowC().SetEnabled(!this.running && this.state != BatchStage.Tables);
        this.GetRowA().SetEnabled(!this.running && this.state == BatchStage.Options);
        this.GetRowB().SetEnabled(this.running);
        switch (this.state) {
            case BatchStage.Tables:
                this.GetRowD().SetEnabled(this.selectedTables.Count != 0);
                break;
            case BatchStage.Target:
                // Only the visible target counts, so a stale value in the hidden box cannot enable
                // Next.
                this.GetRowD().SetEnabled(this.GetCellG().IsVisible() && !this.GetCellG().IsEmpty() || this.GetComboB().IsVisible() && !this.GetComboB().IsEmpty());
                break;
            case BatchStage.Options:
            case BatchStage.Running:
                this.GetRowD().SetEnabled(false);
                break;
            default:
                throw new System.ArgumentOutOfRangeException();
        }
    }
    /// <summary>
    /// Options and Running are final for Next. UpdateCommands runs after every call so the buttons
    /// follow the new stage.
    /// </summary>
    private void Advance() {
        switch (this.state) {
            case BatchStage.Tables:
                // Prefills the recent directory plus the sanitized table name, with no extension.
                // CreateWriter adds the format's extension later if the path still lacks one.
                if (this.selectedTables.Count == 1 && this.GetComboB().IsEmpty())
                    this.GetComboB().Assign(System.IO.Path.Combine(this.GetRecentSettings().GetSelectedItem(), PathUtil.SanitizeFileName(this.selectedTables[0])));
                this.SetState(BatchStage.Target);
                break;
            case BatchStage.Target:
                this.SetState(BatchStage.Options);
                break;
            case BatchStage.Options:
            case BatchStage.Running:
                break;
            default:
                throw new System.ArgumentOutOfRangeException();
        }
        this.UpdateCommands();
    }
    /// <summary>
    /// From Running, the wizard returns to Options, which allows the settings to be changed and the
    /// export started again.
    /// </summary>
    private void GoBack() {
        switch (this.state) {
            case BatchStage.Target:
                this.SetState(BatchStage.Tables);
                break;
            case BatchStage.Options:
                this.SetState(BatchStage.Target);
                break;
            case BatchStage.Running:
                this.SetState(BatchStage.Options);
                break;
            case BatchStage.Tables:
                break;
            default:
                throw new System.ArgumentOutOfRangeException();
        }
        this.UpdateCommands();
    }
    /// <summary>
    /// Tables are stacked, then runners start. This method itself sets the Running stage and logs
    /// the start line with a forced flush.
    /// </summary>
    private void StartExport() {
        if (this.identity.IsTrusted()) {
            this.logger.Write(EmbeddedStringTable.GetString(1324726608));
            return;
        }
        this.pendingTables.Clear();
        int i;
        for (i = this.selectedTables.Count - 1; i >= 0; i--) {
            this.pendingTables.Push(this.selectedTables[i]);
        }
        this.cancellation = new System.Threading.CancellationTokenSource();
        this.syncContext = System.Threading.SynchronizationContext.Current;
        this.running = true;
        this.lastFlush = System.DateTime.MinValue;
        this.UpdateCommands();
        this.started?.Invoke();
        this.SetState(BatchStage.Running);
        this.AppendLog(SelectionInfo.CreateWithFlag($"{System.DateTime.Now}{EmbeddedStringTable.GetString(1324670797)}"), true);
        // At most four runners. Example: six tables start four runners on tables 1 to 4, and
        // tables 5 and 6 go to whichever runners finish first.
        int num = System.Math.Min(4, this.pendingTables.Count);
        this.runners = new System.Collections.Generic.List<BackgroundQueueRunner>();
        // Held while the runners start, so a runner whose callback arrives before the loop ends
        // waits here. Without it, that runner could pop a table or find the runner list empty and
        // end the export early.
        lock (this.runnersLock) {
            for (i = 0; i < num; i++) {
                string text = this.pendingTables.Pop();
                this.AppendLog(SelectionInfo.CreateNamed(text, EmbeddedStringTable.GetString(1324726550)), true);
                BackgroundQueueRunner runner = new BackgroundQueueRunner();
                runner.AddItemRequested(new ResolveHandler(this.OnItemRequested));
                this.runners.Add(runner);
                runner.Start(this.CreateProcessor(text), this.cancellation.Token);
            }
        }
    }
    /// <summary>
    /// The host's own table is read through the script host, and every other table through a
    /// CassandraRowReader on the document. DetachRunner later unsubscribes the progress handler
    /// through the runner's current item.
    /// </summary>
    private BatchProcessor CreateProcessor(string a) {
        IScriptHost source;
        if (this.scriptHost == null || a != this.scriptHost.TableName()) {
            source = new CassandraRowReader(this.document, a);
        }
        else source = this.scriptHost;
        IArrayBinder writer = this.CreateWriter(a);
        BatchProcessor processor = new BatchProcessor(source, writer);
        processor.AddProgress(new RowHandler2(this.OnProgress));
        return processor;
    }
    /// <summary>
    /// Builds the path first, then a writer for the single checked format; the overwrite flag
    /// applies to all four. If no format is checked it throws NotImplementedException.
    /// </summary>
    private IArrayBinder CreateWriter(string table) {
        string path;
        if (this.GetComboB().IsVisible()) {
            // A single-file path keeps any extension it has. Example: a path ending in a name with
            // no extension gets GetExtension's value appended, while one that already has an
            // extension is kept as entered.
            path = this.GetComboB().Current();
            if (System.IO.Path.GetExtension(path) == string.Empty)
                path += this.GetExtension();
        }
        else
            path = System.IO.Path.Combine(this.GetCellG().Current(), PathUtil.SanitizeFileName(table)) + this.GetExtension();

        if (this.GetColumnA().Current()) {
            CsvWriter a = new CsvWriter(path);
            a.SetOverwrite(this.GetColumnJ().Current());
            // The encoding is looked up by the display name held in the picker, which is a key of
            // the encodings list.
            a.SetEncoding(this.encodings[this.GetCellC().Current()].GetEncoding());
            a.SetQuoteChar(this.quotes[this.GetCellD().Current()]);
            a.SetWriteHeader(this.GetColumnE().Current());
            a.SetDelimiter(this.delimiters[this.GetCellA().Current()]);
            a.SetRecordSeparator(this.recordSeparators[this.GetCellB().Current()]);
            return a;
        }
        if (this.GetColumnB().Current()) {
            JsonRowWriter a = new JsonRowWriter(path);
            a.SetOverwrite(this.GetColumnJ().Current());
            a.SetEncoding(this.encodings[this.GetCellE().Current()].GetEncoding());
            a.SetUseIndentation(this.GetColumnF().Current());
            a.SetIsFirstRow(this.GetColumnG().Current());
            return a;
        }
        if (this.GetColumnC().Current()) {
            XmlRecordWriter a = new XmlRecordWriter(path);
            a.SetOverwrite(this.GetColumnJ().Current());
            a.SetEncoding(this.encodings[this.GetCellF().Current()].GetEncoding());
            a.SetIndent(this.GetColumnH().Current());
            return a;
        }
        if (this.GetColumnD().Current()) {
            ExcelRowWriter a = new ExcelRowWriter(path);
            a.SetOverwrite(this.GetColumnJ().Current());
            a.SetWriteHeader(this.GetColumnI().Current());
            a.SetSheetName(this.GetComboA().Current());
            return a;
        }
        throw new System.NotImplementedException();
    }
    /// <summary>
    /// Returns an empty string when no format is checked. The order of the checks does not matter,
    /// because SelectFormat keeps at most one flag set through its own callbacks.
    /// </summary>
    private string GetExtension() {
        if (this.GetColumnB().Current())
            return EmbeddedStringTable.GetString(1324670561);
        if (this.GetColumnA().Current())
            return EmbeddedStringTable.GetString(1324670550);
        if (this.GetColumnC().Current())
            return EmbeddedStringTable.GetString(1324670573);
        if (this.GetColumnD().Current())
            return EmbeddedStringTable.GetString(1324670531);
        return string.Empty;
    }
    /// <summary>
    /// Progress lines are not forced, so AppendLog passes them on at most about every 500 ms.
    /// </summary>
    private void OnProgress(BatchProcessor a) {
        this.AppendLog(SelectionInfo.CreateRange(a.GetTitle(), a.GetDone(), a.GetTotal()), false);
    }
    /// <summary>
    /// Runs on a runner's thread when its item ends. A failure is logged with its message; the
    /// runner then takes the next pending table, or is detached, and the last one ends the export.
    /// </summary>
    private void OnItemRequested(BackgroundQueueRunner runner, out BatchProcessor next) {
        // Left null when there is no more work; the runner is then detached.
        next = null;
        if (runner.Failure() != null)
            this.AppendLog(SelectionInfo.CreateNamed(runner.CurrentItem().GetTitle(), runner.Failure().Message), true);
        // Popping a table and detaching a runner happen under one lock. Two finishing runners
        // therefore cannot take the same table, and only one of them can see the runner list
        // become empty.
        lock (this.runnersLock) {
            if (!this.cancellation.IsCancellationRequested && this.pendingTables.Count != 0) {
                string text = this.pendingTables.Pop();
                this.AppendLog(SelectionInfo.CreateNamed(text, EmbeddedStringTable.GetString(1324726550)), true);
                next = this.CreateProcessor(text);
                return;
            }
            this.DetachRunner(runner);
            if (this.runners.Count != 0)
                return;
        }
        // Only the last runner gets here. The stage stays Running, and once running is false Back
        // is enabled and returns to Options.
        this.running = false;
        // This runs on a runner thread, so the command refresh is posted to the captured context
        // when there is one.
        if (this.syncContext != null)
            this.syncContext.Post(_ => this.UpdateCommands(), null);
        else
            this.UpdateCommands();
    }
    /// <summary>
    /// Called under runnersLock from OnItemRequested. It unsubscribes from both the runner and the
    /// processor it last ran.
    /// </summary>
    private void DetachRunner(BackgroundQueueRunner runner) {
        runner.RemoveItemRequested(new ResolveHandler(this.OnItemRequested));
        runner.CurrentItem().RemoveProgress(new RowHandler2(this.OnProgress));
        this.runners.Remove(runner);
    }
    /// <summary>
    /// Only requests cancellation. Tables that have already started are not awaited here, and
    /// running is cleared later by the last runner.
    /// </summary>
    private void StopExport() {
        if (this.running)
            this.cancellation.Cancel();
    }
    /// <summary>
    /// A forced line flushes at once. Other lines wait until 500 ms have passed since the last
    /// flush. Example: after a flush at t=0, a progress line at t=300 is held and one at t=550
    /// delivers both.
    /// </summary>
    private void AppendLog(SelectionInfo a, bool flush) {
        lock (this.logLock)
        {
            this.pendingLog.Add(a);
            if (!flush)
            {
                System.TimeSpan ts = System.DateTime.Now - this.lastFlush;
                if (ts.TotalMilliseconds < 500d)
                    return;
            }
            // Subscribers get a copy, so clearing the pending list does not empty what they
            // received. Invoking inside the lock keeps batches in order across threads.
            System.Collections.Generic.List<SelectionInfo> lines = new System.Collections.Generic.List<SelectionInfo>(this.pendingLog);
            this.pendingLog.Clear();
            this.lastFlush = System.DateTime.Now;
            this.logAdded?.Invoke(lines);
        }
    }
    /// <summary>
    /// Ignores other nodes. Validate runs when this document is removed or stops being active.
    /// </summary>
    private void OnDocumentChanged(IDocumentNode a, ChangeKind kind) {
        if (object.ReferenceEquals(a, this.document)) {
            if (!this.document.IsActive() || kind == ChangeKind.Removed)
                this.Validate();
        }
    }
    public override System.Drawing.Color? GetAccentColor() {
        return this.document.GetCluster().GetColor();
    }
    public override DocumentSource GetRowBase() {
        return this.document;
    }
    public IOptionsSet GetRowA() {
        return this.startCommand;
    }
    public IOptionsSet GetRowB() {
        return this.stopCommand;
    }
    public IOptionsSet GetRowC() {
        return this.backCommand;
    }
    public IOptionsSet GetRowD() {
        return this.nextCommand;
    }
    public BatchStage GetSummary() {
        return this.state;
    }
    public void SetState(BatchStage a) {
        this.state = a;
        this.stateChanged?.Invoke();
    }
    public System.Collections.Generic.IEnumerable<string> GetKeysA() {
        return this.availableTables;
    }
    public System.Collections.Generic.IEnumerable<string> GetKeysB() {
        return this.selectedTables;
    }
    public BooleanItem GetColumnB() {
        return this.jsonFormat;
    }
    public BooleanItem GetColumnC() {
        return this.xmlFormat;
    }
    public BooleanItem GetColumnA() {
        return this.csvFormat;
    }
    public BooleanItem GetColumnD() {
        return this.excelFormat;
    }
    public ValueSource GetCellG() {
        return this.targetFolder;
    }
    public ObservableText GetComboB() {
        return this.targetFile;
    }
    public BooleanItem GetColumnJ() {
        return this.overwrite;
    }
    public ValueSource GetCellA() {
        return this.csvDelimiter;
    }
    public ValueSource GetCellB() {
        return this.csvRecordSeparator;
    }
    public BooleanItem GetColumnE() {
        return this.csvWriteHeader;
    }
    public ValueSource GetCellC() {
        return this.csvEncoding;
    }
    public ValueSource GetCellD() {
        return this.csvQuote;
    }
    public BooleanItem GetColumnF() {
        return this.jsonIndent;
    }
    public ValueSource GetCellE() {
        return this.jsonEncoding;
    }
    public BooleanItem GetColumnG() {
        return this.jsonFirstRow;
    }
    public BooleanItem GetColumnH() {
        return this.xmlIndent;
    }
    public ValueSource GetCellF() {
        return this.xmlEncoding;
    }
    public BooleanItem GetColumnI() {
        return this.excelWriteHeader;
    }
    public ObservableText GetComboA() {
        return this.excelSheetName;
    }
    private RecentItemsSettings GetRecentSettings() {
        return this.controller.GetSearchOptions().Bookmarks().GetFolderHistory(this.document.GetCluster().GetName(), this.document.GetName());
    }
    /// <summary>
    /// Lock-free add: if another thread changed the field between the read and the CompareExchange,
    /// the loop recombines with the new value and retries. The five accessors below repeat this
    /// pattern for their own fields.
    /// </summary>
    public void AddRowAdded(Opener a) {
        Opener current = this.stateChanged;
        Opener previous;
        do {
            previous = current;
            Opener combined = (Opener)System.Delegate.Combine(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref this.stateChanged, combined, previous);
        } while (!object.ReferenceEquals(current, previous));
    }
    public void RemoveRowAdded(Opener a) {
        Opener current = this.stateChanged;
        Opener previous;
        do {
            previous = current;
            Opener reduced = (Opener)System.Delegate.Remove(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref this.stateChanged, reduced, previous);
        } while (!object.ReferenceEquals(current, previous));
    }
    public void AddRowChanged(Opener a) {
        Opener current = this.started;
        Opener previous;
        do {
            previous = current;
            Opener combined = (Opener)System.Delegate.Combine(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref this.started, combined, previous);
        } while (!object.ReferenceEquals(current, previous));
    }
    public void RemoveRowChanged(Opener a) {
        Opener current = this.started;
        Opener previous;
        do {
            previous = current;
            Opener reduced = (Opener)System.Delegate.Remove(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref this.started, reduced, previous);
        } while (!object.ReferenceEquals(current, previous));
    }
    public void AddGroupChanged(LogLinesHandler a) {
        LogLinesHandler current = this.logAdded;
        LogLinesHandler previous;
        do {
            previous = current;
            LogLinesHandler combined = (LogLinesHandler)System.Delegate.Combine(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref this.logAdded, combined, previous);
        } while (!object.ReferenceEquals(current, previous));
    }
    public void RemoveGroupChanged(LogLinesHandler a) {
        LogLinesHandler current = this.logAdded;
        LogLinesHandler previous;
        do {
            previous = current;
            LogLinesHandler reduced = (LogLinesHandler)System.Delegate.Remove(previous, a);
            current = System.Threading.Interlocked.CompareExchange(ref this.logAdded, reduced, previous);
        } while (!object.ReferenceEquals(current, previous));
    }
    private void OnXmlFormatChanged(bool a) {
        this.SelectFormat(a, OutputFormat.Xml);
    }
    private void OnExcelFormatChanged(bool a) {
        this.SelectFormat(a, OutputFormat.Excel);
    }
    private void OnTargetFolderChanged(string a) {
        this.UpdateCommands();
    }
    private void OnTargetFileChanged(string a) {
        this.UpdateCommands();
    }
    [ByteValue(2)]
    private void OnOptionChanged(object a) {
        this.UpdateCommands();
    }
    #endregion
}
