using System.Collections.Generic;

/// <summary>
/// Writes the chosen tables of a keyspace into a folder, one file per table, in three stages:
/// table list, parameters (folder, format, overwrite), then progress.
/// </summary>
internal sealed class BatchRunner : CommandBase2, ConnectionOptions2, IViewItem
{
    // The format choices are the file extensions that FileBatchController also uses.
    private static readonly string Csv = EmbeddedStringTable.GetString(1324670550);
    private static readonly string Json = EmbeddedStringTable.GetString(1324670561);
    private static readonly string Xml = EmbeddedStringTable.GetString(1324670573);
    private static readonly string Excel = EmbeddedStringTable.GetString(1324670531);

    private readonly StateModel startCommand;
    private readonly StateModel stopCommand;
    private readonly StateModel backCommand;
    private readonly StateModel nextCommand;
    private readonly ValueSource folder;
    private readonly BooleanItem overwrite;
    private readonly ValueSource format;
    private readonly List<string> tables = new List<string>();
    private readonly List<string> selected = new List<string>();
    private readonly Queue<string> pending = new Queue<string>();
    private readonly IIdentityInfo identity;
    private readonly Logger logger;
    private RefreshHandler stageChanged;
    private RefreshHandler selectionChanged;
    private ChangesHandler progress;
    private IDocumentModel document;
    private RequestKind stage;
    private System.Threading.CancellationTokenSource cancellation;
    private System.Threading.SynchronizationContext syncContext;
    private volatile bool running;

    public BatchRunner(IIdentityInfo identity, Logger logger)
    {
        this.identity = identity ?? throw new System.ArgumentNullException(nameof(identity));
        this.logger = logger ?? throw new System.ArgumentNullException(nameof(logger));
        startCommand = new StateModel(new StopHandler(Start));
        stopCommand = new StateModel(new StopHandler(Stop));
        backCommand = new StateModel(new StopHandler(Back));
        nextCommand = new StateModel(new StopHandler(Next));
        folder = new ValueSource(string.Empty);
        folder.Subscribe(new Callback<string>(_ => UpdateCommands()));
        overwrite = new BooleanItem(false);
        format = new ValueSource(Csv, new[] { Csv, Json, Xml, Excel });
        stage = RequestKind.interna;
        UpdateCommands();
    }

    /// <summary>
    /// Lists the keyspace's tables and shows the view; the book is the cluster the keyspace is in.
    /// </summary>
    public void Attach(IWorkbook book, IDocumentModel model)
    {
        document = model ?? throw new System.ArgumentNullException(nameof(model));
        SetTag(document.GetName());
        tables.Clear();
        tables.AddRange(document.GetSessionNodes().GetNames());
        selected.Clear();
        selectionChanged?.Invoke();
        SetStage(RequestKind.interna);
        base.Reset();
    }

    /// <summary>
    /// Selects a table (a checked list item).
    /// </summary>
    public void SetFilter(string value)
    {
        if (!selected.Contains(value))
        {
            selected.Add(value);
            selectionChanged?.Invoke();
        }
        UpdateCommands();
    }

    /// <summary>
    /// Deselects a table (an unchecked list item).
    /// </summary>
    public void SetSearch(string value)
    {
        if (selected.Remove(value))
        {
            selectionChanged?.Invoke();
        }
        UpdateCommands();
    }

    private void SetStage(RequestKind value)
    {
        stage = value;
        stageChanged?.Invoke();
        UpdateCommands();
    }

    private void UpdateCommands()
    {
        startCommand.SetEnabled(!running && stage == RequestKind.externa && !folder.IsEmpty());
        stopCommand.SetEnabled(running);
        backCommand.SetEnabled(!running && stage != RequestKind.interna);
        nextCommand.SetEnabled(stage == RequestKind.interna && selected.Count != 0);
    }

    private void Next()
    {
        if (stage == RequestKind.interna && selected.Count != 0)
        {
            SetStage(RequestKind.externa);
        }
    }

    private void Back()
    {
        if (running)
        {
            return;
        }
        if (stage == RequestKind.tidigare)
        {
            SetStage(RequestKind.externa);
        }
        else if (stage == RequestKind.externa)
        {
            SetStage(RequestKind.interna);
        }
    }

    /// <summary>
    /// The same licence gate as FileBatchController.StartExport. Tables run one after another on
    /// one background runner.
    /// </summary>
    private void Start()
    {
        if (identity.IsTrusted())
        {
            logger.Write(EmbeddedStringTable.GetString(1324726608));
            return;
        }
        if (running || selected.Count == 0 || folder.IsEmpty())
        {
            return;
        }
        pending.Clear();
        foreach (string table in selected)
        {
            pending.Enqueue(table);
        }
        cancellation = new System.Threading.CancellationTokenSource();
        syncContext = System.Threading.SynchronizationContext.Current;
        running = true;
        SetStage(RequestKind.tidigare);
        Report(ItemDescriptor.FromFolder(System.DateTime.Now.ToString()));
        BackgroundQueueRunner runner = new BackgroundQueueRunner();
        runner.AddItemRequested(new ResolveHandler(OnItemRequested));
        runner.Start(CreateProcessor(pending.Dequeue()), cancellation.Token);
    }

    private void Stop()
    {
        if (running)
        {
            cancellation.Cancel();
        }
    }

    private BatchProcessor CreateProcessor(string table)
    {
        string path = System.IO.Path.Combine(folder.Current(), PathUtil.SanitizeFileName(table)) + format.Current();
        FileWriterBase writer;
        if (format.Current() == Json)
            writer = new JsonRowWriter(path);
        else if (format.Current() == Xml)
            writer = new XmlRecordWriter(path);
        else if (format.Current() == Excel)
            writer = new ExcelRowWriter(path);
        else
            writer = new CsvWriter(path);
        writer.SetOverwrite(overwrite.Current());
        BatchProcessor processor = new BatchProcessor(new CassandraRowReader(document, table), writer);
        processor.AddProgress(new RowHandler2(OnProgress));
        Report(ItemDescriptor.FromLinkTarget(table, EmbeddedStringTable.GetString(1324723223)));
        return processor;
    }

    /// <summary>
    /// Runs on the runner's thread when a table ends: a failure goes to the table's status and the
    /// log, then the next table starts, or the run ends.
    /// </summary>
    private void OnItemRequested(BackgroundQueueRunner runner, out BatchProcessor next)
    {
        next = null;
        string title = runner.CurrentItem().GetTitle();
        runner.CurrentItem().RemoveProgress(new RowHandler2(OnProgress));
        if (runner.Failure() != null)
        {
            Report(ItemDescriptor.FromLinkTarget(title, runner.Failure().Message));
            Report(ItemDescriptor.FromLink(title + ": " + runner.Failure().Message));
        }
        if (!cancellation.IsCancellationRequested && pending.Count != 0)
        {
            next = CreateProcessor(pending.Dequeue());
            return;
        }
        runner.RemoveItemRequested(new ResolveHandler(OnItemRequested));
        running = false;
        Report(ItemDescriptor.FromFolder(System.DateTime.Now.ToString()));
        if (syncContext != null)
            syncContext.Post(_ => UpdateCommands(), null);
        else
            UpdateCommands();
    }

    private void OnProgress(BatchProcessor processor)
    {
        Report(ItemDescriptor.FromDetails(processor.GetTitle(), processor.GetDone(), processor.GetTotal(), processor.GetDone() + " / " + processor.GetTotal()));
    }

    private void Report(ItemDescriptor item)
    {
        progress?.Invoke(new[] { item });
    }

    protected override bool CanExecuteCore()
    {
        return true;
    }

    protected override void ExecuteCore()
    {
        Stop();
    }

    protected override string GetSubtitleCore()
    {
        return NodeHelpers.BuildDescription(document);
    }

    public override System.Drawing.Color? GetAccentColor()
    {
        return document.GetCluster().GetColor();
    }

    public override DocumentSource GetRowBase()
    {
        return document;
    }

    public IOptionsSet GetRowA()
    {
        return startCommand;
    }

    public IOptionsSet GetRowB()
    {
        return stopCommand;
    }

    public IOptionsSet GetRowC()
    {
        return backCommand;
    }

    public IOptionsSet GetRowD()
    {
        return nextCommand;
    }

    public ValueSource GetCellA()
    {
        return folder;
    }

    public BooleanItem GetFlag()
    {
        return overwrite;
    }

    public ValueSource GetCellB()
    {
        return format;
    }

    public RequestKind GetSummary()
    {
        return stage;
    }

    public IEnumerable<string> GetKeysA()
    {
        return tables;
    }

    public IEnumerable<string> GetKeysB()
    {
        return selected;
    }

    public void AddRowAdded(RefreshHandler handler)
    {
        stageChanged += handler;
    }

    public void RemoveRowAdded(RefreshHandler handler)
    {
        stageChanged -= handler;
    }

    public void AddRowChanged(RefreshHandler handler)
    {
        selectionChanged += handler;
    }

    public void RemoveRowChanged(RefreshHandler handler)
    {
        selectionChanged -= handler;
    }

    public void AddBatchChanged(ChangesHandler handler)
    {
        progress += handler;
    }

    public void RemoveBatchChanged(ChangesHandler handler)
    {
        progress -= handler;
    }
}
