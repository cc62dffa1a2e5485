using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Copies the chosen keyspaces of a connection into another registered connection through
/// ProfileSyncer, in three stages: keyspace list, parameters (target connection, replace existing,
/// worker count), then progress.
/// </summary>
internal sealed class BatchRunner : CommandBase2, ConnectionOptions2, IViewItem
{
    private readonly StateModel startCommand;
    private readonly StateModel stopCommand;
    private readonly StateModel backCommand;
    private readonly StateModel nextCommand;
    private readonly ValueSource target;
    private readonly BooleanItem reuseExisting;
    private readonly ValueSource workerCount;
    private readonly List<string> keyspaces = new List<string>();
    private readonly List<string> selected = new List<string>();
    private readonly IDocumentController controller;
    private readonly IIdentityInfo identity;
    private readonly Logger logger;
    private RefreshHandler stageChanged;
    private RefreshHandler selectionChanged;
    private ChangesHandler progress;
    private IWorkbook source;
    private ProfileSyncer syncer;
    private RequestKind stage;
    private System.Threading.CancellationTokenSource cancellation;
    private volatile bool running;

    public BatchRunner(IDocumentController controller, IIdentityInfo identity, Logger logger)
    {
        this.controller = controller ?? throw new System.ArgumentNullException(nameof(controller));
        this.identity = identity ?? throw new System.ArgumentNullException(nameof(identity));
        this.logger = logger ?? throw new System.ArgumentNullException(nameof(logger));
        startCommand = new StateModel(new StopHandler(Start));
        stopCommand = new StateModel(new StopHandler(Stop));
        backCommand = new StateModel(new StopHandler(Back));
        nextCommand = new StateModel(new StopHandler(Next));
        target = new ValueSource(string.Empty);
        target.Subscribe(new Callback<string>(_ => UpdateCommands()));
        reuseExisting = new BooleanItem(false);
        // The worker counts of the table copy (SchemaSyncJob), parsed as integers at the run.
        workerCount = new ValueSource(EmbeddedStringTable.GetString(1324723655), SchemaSyncJob.WorkerCounts);
        stage = RequestKind.interna;
        UpdateCommands();
    }

    /// <summary>
    /// Lists the connection's keyspaces, the given one (if any) selected, and the other registered
    /// connections as targets, then shows the view.
    /// </summary>
    public void Attach(IWorkbook book, IDocumentModel model)
    {
        source = book ?? throw new System.ArgumentNullException(nameof(book));
        SetTag(source.GetName());
        keyspaces.Clear();
        keyspaces.AddRange(source.GetModels().GetNames());
        selected.Clear();
        if (model != null)
        {
            selected.Add(model.GetName());
        }
        target.SetValues(controller.GetSelectedNodes().Select(c => c.GetName()).Where(n => n != source.GetName()).ToArray());
        selectionChanged?.Invoke();
        SetStage(RequestKind.interna);
        base.Reset();
    }

    /// <summary>
    /// Selects a keyspace (a checked list item).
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
    /// Deselects a keyspace (an unchecked list item).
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
        startCommand.SetEnabled(!running && stage == RequestKind.externa && !target.IsEmpty());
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
    /// The same licence gate as FileBatchController.StartExport.
    /// </summary>
    private void Start()
    {
        if (identity.IsTrusted())
        {
            logger.Write(EmbeddedStringTable.GetString(1324726608));
            return;
        }
        if (running || selected.Count == 0 || target.IsEmpty())
        {
            return;
        }
        cancellation = new System.Threading.CancellationTokenSource();
        running = true;
        SetStage(RequestKind.tidigare);
        Report(ItemDescriptor.FromFolder(System.DateTime.Now.ToString()));
        Copy(controller.FindNode(target.Current()), selected.ToArray());
    }

    /// <summary>
    /// Async void: the keyspaces are copied one after another on ProfileSyncer's task; a failure
    /// goes to the keyspace's status and the log, and the next keyspace goes on.
    /// </summary>
    private async void Copy(IWorkbook targetBook, string[] names)
    {
        syncer = new ProfileSyncer(controller, source, targetBook);
        syncer.SetReuseExisting(reuseExisting.Current());
        syncer.AddStatusHandler(text => Report(ItemDescriptor.FromName(text)));
        syncer.AddErrorHandler(OnError);
        syncer.AddItemHandler(OnTableProgress);
        syncer.AddByteProgressHandler(OnTableProgress);
        foreach (string name in names)
        {
            Report(ItemDescriptor.FromLinkTarget(name, EmbeddedStringTable.GetString(1324723223)));
            try
            {
                syncer.SetBufferSize(int.Parse(workerCount.Current()));
                await syncer.ExecuteAsync(name, cancellation.Token, null, null);
                Report(ItemDescriptor.FromLinkTarget(name, EmbeddedStringTable.GetString(1324671570)));
            }
            catch (System.Exception ex)
            {
                Report(ItemDescriptor.FromLinkTarget(name, ex.Message));
                Report(ItemDescriptor.FromLink(name + ": " + ex.Message));
            }
        }
        syncer.Reset();
        running = false;
        Report(ItemDescriptor.FromFolder(System.DateTime.Now.ToString()));
        UpdateCommands();
    }

    private void Stop()
    {
        if (running)
        {
            cancellation.Cancel();
        }
    }

    /// <summary>
    /// A failed statement is logged and the copy goes on with the next object.
    /// </summary>
    private void OnError(string message, out bool cancel)
    {
        cancel = false;
        Report(ItemDescriptor.FromLink(message));
    }

    /// <summary>
    /// The keyspace's row shows its copied tables of all and the table's rows so far.
    /// </summary>
    private void OnTableProgress(string table, long rows)
    {
        Report(ItemDescriptor.FromDetails(syncer.GetRootName(), syncer.GetCompletedCount(), syncer.GetTotalCount(), table + ": " + rows));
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
        return NodeHelpers.BuildDescription(source);
    }

    public override System.Drawing.Color? GetAccentColor()
    {
        return source.GetColor();
    }

    public override DocumentSource GetRowBase()
    {
        return source;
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
        return target;
    }

    public BooleanItem GetFlag()
    {
        return reuseExisting;
    }

    public ValueSource GetCellB()
    {
        return workerCount;
    }

    public RequestKind GetSummary()
    {
        return stage;
    }

    public IEnumerable<string> GetKeysA()
    {
        return keyspaces;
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
