/*
 * Drives exporting a data source's schema to a file chosen by path. AttachSource binds the data
 * source and seeds the option flags and the recent paths. The start command runs LoadSchema, which
 * opens the target file and passes it, along with a ParseResults built from the checked flags, to
 * ExportWriter. Progress and errors stream to log subscribers. A cancellation token source exists
 * only during a load and is shared with the cancel command. UpdateUi recomputes which of the four
 * commands are enabled from the busy flag, the path and the session state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

internal sealed class SyncSession : CommandBase2, ITableView, IViewItem
{
    /// <summary>
    /// fCaption and fConnectionMenuCaption both start a load, fImportMenuCaption cancels it and
    /// fExportMenuCaption returns the state to Wait; their enabled flags are set only in UpdateUi.
    /// </summary>
    private readonly StateModel fCaption;
    private readonly StateModel fConnectionMenuCaption;
    private readonly StateModel fImportMenuCaption;
    private readonly StateModel fExportMenuCaption;
    /// <summary>
    /// Holds the target file path; every change re-runs UpdateUi so the start commands follow
    /// whether a path is entered.
    /// </summary>
    private readonly ValueSource fGridStates;
    /// <summary>
    /// Used as export options: the first allows overwriting an existing file, the next two set
    /// ignore-case and trimming, and the remaining six choose which node sets go into ParseResults.
    /// </summary>
    private readonly BooleanItem fIsSchemaLoaded;
    private readonly BooleanItem fIsSchemaVisible;
    private readonly BooleanItem fIsSchemaColumnVisible;
    private readonly BooleanItem fIsImportVisible;
    private readonly BooleanItem fIsImportKeyspacesVisible;
    private readonly BooleanItem fIsImportColumnFamilesVisible;
    private readonly BooleanItem fIsImportPrimaryKeysVisible;
    private readonly BooleanItem fIsImportSecondaryKeysVisible;
    private readonly BooleanItem fIsImportColumnsVisible;
    private NotifyHandler fSchemaLoaded;
    private NotifyHandler fSchemaLoadEnded;
    private ValueChangeHandler fLogFunc;
    private ChangeHandler fStateChanged;
    private SessionState fState;
    /// <summary>
    /// True from the start of LoadSchema until its finally block; read by UpdateUi and
    /// CanExecuteCore.
    /// </summary>
    private bool fIsBusyLoading;
    /// <summary>
    /// Created per load and cleared when it ends, so cancelling with no load running does nothing.
    /// </summary>
    private System.Threading.CancellationTokenSource fAbort;
    private readonly IDocumentController fContextManagerBase;
    private IDocumentModel fDataSource;

    public SyncSession(IDocumentController contextManagerBase)
    {
        fContextManagerBase = contextManagerBase ?? throw new ArgumentNullException(nameof(contextManagerBase));
        fCaption = new StateModel(new StopHandler(LoadSchema));
        fConnectionMenuCaption = new StateModel(new StopHandler(LoadSchema));
        fImportMenuCaption = new StateModel(new StopHandler(CancelLoadSchema));
        fExportMenuCaption = new StateModel(new StopHandler(ResetState));
        fGridStates = new ValueSource(string.Empty);
        GetSettings().Subscribe(new Callback<string>((s) => UpdateUi()));

        fIsSchemaLoaded = new BooleanItem(false);
        fIsSchemaVisible = new BooleanItem(true);
        fIsSchemaColumnVisible = new BooleanItem(false);
        fIsImportVisible = new BooleanItem(true);
        fIsImportKeyspacesVisible = new BooleanItem(true);
        fIsImportColumnFamilesVisible = new BooleanItem(true);
        fIsImportPrimaryKeysVisible = new BooleanItem(true);
        fIsImportSecondaryKeysVisible = new BooleanItem(true);
        fIsImportColumnsVisible = new BooleanItem(true);

        // Listens for controller notifications so the session can revalidate when its data source
        // changes; the matching removal is in ExecuteCore.
        fContextManagerBase.AddDropHandler(new DropHandler(ManagerBase_ManagerBaseSaved));

        fState = SessionState.Wait;
    }

    public void AttachSource(IDocumentModel dataSource)
    {
        fDataSource = dataSource ?? throw new ArgumentNullException(nameof(dataSource));

        SetTag(fDataSource.GetName() + ": ");

        // The last three node-set options are enabled and pre-checked only when the data source's
        // options report the matching feature support.
        GetStatusPanel().SetEnabled(fDataSource.GetOptions().SupportsV3Features());
        GetStatusPanel().SetValue(fDataSource.GetOptions().SupportsV3Features());
        GetSearchPanel().SetEnabled(fDataSource.GetOptions().SupportsV2010Features());
        GetSearchPanel().SetValue(fDataSource.GetOptions().SupportsV2010Features());
        GetFilterPanel().SetEnabled(fDataSource.GetOptions().SupportsV2020Features());
        GetFilterPanel().SetValue(fDataSource.GetOptions().SupportsV2020Features());

        // Offers the paths used before for this cluster and data source.
        GetSettings().SetValues(GetRecentHistory().GetRecent().ToArray());

        SetState(SessionState.Wait);
        Reset();
        UpdateUi();
    }

    protected override bool CanExecuteCore()
    {
        // Always allows execution, but first requests cancellation of a running load.
        if (fIsBusyLoading)
            CancelLoadSchema();
        return true;
    }

    protected override void ExecuteCore()
    {
        // Remembers the current path in this data source's recent list before detaching the
        // controller handler.
        GetRecentHistory().AddRecent(GetSettings().GetValue());
        fContextManagerBase.RemoveDropHandler(new DropHandler(ManagerBase_ManagerBaseSaved));
    }

    protected override string GetSubtitleCore()
    {
        return NodeHelpers.BuildDescription(GetRowBase());
    }

    /// <summary>
    /// Declared async void, so every exception is caught here and written to the log as an error
    /// instead of escaping.
    /// </summary>
    private async void LoadSchema()
    {
        fIsBusyLoading = true;
        // The token source must exist before LoadSchemaInner reads fAbort.Token, and before
        // UpdateUi enables cancel.
        fAbort = new CancellationTokenSource();
        UpdateUi();
        SetState(SessionState.Active);
        fSchemaLoaded?.Invoke();
        OnLogLine($"{DateTime.Now:HH:mm:ss} Loading schema...", false);
        try
        {
            await LoadSchemaInner();
        }
        catch (Exception ex)
        {
            OnLogLine(AppEnvironment.GetExceptionText(ex), true);
        }
        finally
        {
            // Busy clears before UpdateUi so the start commands re-enable; the state stays Active,
            // which enables the reset command.
            fIsBusyLoading = false;

            UpdateUi();
            OnLogLine($"{DateTime.Now:HH:mm:ss} Loading schema COMPLETE", false);
            fAbort = null;
        }
        // Raised after the finally block, whether the export succeeded or threw.
        fSchemaLoadEnded?.Invoke();
    }

    private async Task LoadSchemaInner()
    {
        string fullPath = GetSettings().GetValue();
        bool bIsFileExists = File.Exists(fullPath);

        // An existing file is an error unless the overwrite flag is set, in which case it is
        // deleted before a new one is created; the thrown exception is logged by LoadSchema.
        if (bIsFileExists)
        {
            if (!GetMainPane().GetValue())
                throw new ExportException($"Schema file already exists {fullPath}", null);
            OnLog($"Backup old file", false);
            File.Delete(fullPath);
            OnLogLine($"OK", false);
        }
        OnLog($"Create schema file {fullPath}", false);

        // FileMode.Create creates or truncates the file; the outer finally disposes the stream
        // however the export ends.
        FileStream fsSchemaFileStrem = new FileStream(fullPath, FileMode.Create);
        
        try
        {
            OnLogLine($"OK", false);

            ExportWriter exportWriter = new ExportWriter();
            exportWriter.AddProgressListener(new TextHandler(OnProgress));

            // The listener is detached in finally so a failed export leaves no progress
            // subscription; the removal passes a new delegate for the same method.
            try
            {
                await exportWriter.BeginExport(fDataSource, fsSchemaFileStrem, 
                    BuildParseResults(), fAbort.Token);
            }
            finally
            {
                exportWriter.RemoveProgressListener(new TextHandler(OnProgress));
            }
        }
        finally
        {
            fsSchemaFileStrem?.Dispose();
        }
    }

    private void OnProgress(string text)
    {
        OnLogLine(text, false);
    }

    /// <summary>
    /// Maps each checked flag to one section, e.g. with the trim flag and the search-panel flag
    /// checked, TrimValues is true and GetNodes holds one ConnectionOptions per type node.
    /// </summary>
    private ParseResults BuildParseResults()
    {
        ParseResults options = new ParseResults();
        options.SetIgnoreCase(GetEditorPanel().GetValue());
        options.SetTrimValues(GetLeftPanel().GetValue());
        if (GetRightPanel().GetValue())
            options.GetBlocks().AddRange(fDataSource.GetSessionNodes().Select(record => new ClientOptions(record.GetRecordState())));
        if (GetTopPanel().GetValue())
            options.GetNames().AddRange(fDataSource.GetSessionNodes().Select(record => record.GetName()));
        if (GetBottomPanel().GetValue())
            options.GetDirectives().AddRange(fDataSource.GetTableNodes().Select(table => new ItemNode(table.GetRecordKey())));
        if (GetStatusPanel().GetValue())
            options.GetElements().AddRange(fDataSource.GetViewNodes().Select(view => new OptionSetRecord(view.GetRowState())));
        if (GetSearchPanel().GetValue())
            options.GetNodes().AddRange(fDataSource.GetTypeNodes().Select(item => new ConnectionOptions(item.GetItem())));
        if (GetFilterPanel().GetValue())
            options.GetContents().AddRange(fDataSource.GetFunctionNodes().Select(query => new ConfigurableNode(query.GetQueryBuilder())));
        return options;
    }

    private void CancelLoadSchema()
    {
        fAbort?.Cancel();
        UpdateUi();
    }

    private void ResetState()
    {
        SetState(SessionState.Wait);
    }

    private void UpdateUi()
    {
        // Start commands need an idle session and a non-empty path; cancel is enabled only while
        // busy; reset is enabled only when idle after a load has set the state to Active.
        bool canLoad = !fIsBusyLoading && !GetSettings().IsEmpty();
        GetPrimarySource().SetEnabled(canLoad);
        GetHeaderSource().SetEnabled(canLoad);
        GetDetailSource().SetEnabled(fIsBusyLoading);
        GetSummarySource().SetEnabled(!fIsBusyLoading && fState == SessionState.Active);
    }

    private void ManagerBase_ManagerBaseSaved(IDocumentNode node, ChangeKind kind)
    {
        // Reference comparison against the bound data source, so notifications for other documents
        // are ignored; Validate runs when the source has become inactive or was reloaded.
        if ((object)node == fDataSource)
        {
            if (!fDataSource.IsActive() || kind == ChangeKind.Reloaded)
                Validate();
        }
    }

    private void OnLog(string text, bool isErrorMessage)
    {
        fLogFunc?.Invoke(text, isErrorMessage);
    }

    private void OnLogLine(string text, bool isErrorMessage)
    {
        fLogFunc?.Invoke(text + Environment.NewLine, isErrorMessage);
    }

    public override DocumentSource GetRowBase()
    {
        return fDataSource;
    }

    public StateModel GetPrimarySource()
    {
        return fCaption;
    }

    public StateModel GetHeaderSource()
    {
        return fConnectionMenuCaption;
    }

    public StateModel GetDetailSource()
    {
        return fImportMenuCaption;
    }

    public StateModel GetSummarySource()
    {
        return fExportMenuCaption;
    }

    public ValueSource GetSettings()
    {
        return fGridStates;
    }

    public BooleanItem GetMainPane()
    {
        return fIsSchemaLoaded;
    }

    public BooleanItem GetEditorPanel()
    {
        return fIsSchemaVisible;
    }

    public BooleanItem GetLeftPanel()
    {
        return fIsSchemaColumnVisible;
    }

    public BooleanItem GetRightPanel()
    {
        return fIsImportVisible;
    }

    public BooleanItem GetTopPanel()
    {
        return fIsImportKeyspacesVisible;
    }

    public BooleanItem GetBottomPanel()
    {
        return fIsImportColumnFamilesVisible;
    }

    public BooleanItem GetStatusPanel()
    {
        return fIsImportPrimaryKeysVisible;
    }

    public BooleanItem GetSearchPanel()
    {
        return fIsImportSecondaryKeysVisible;
    }

    public BooleanItem GetFilterPanel()
    {
        return fIsImportColumnsVisible;
    }

    public override Color? GetAccentColor()
    {
        return fDataSource.GetCluster().GetBook().BackgroundColor();
    }

    public SessionState GetMenuModel()
    {
        return fState;
    }

    /// <summary>
    /// Every state change notifies subscribers added through AddChangedHandler.
    /// </summary>
    private void SetState(SessionState state)
    {
        fState = state;
        fStateChanged?.Invoke();
    }

    /// <summary>
    /// Recent paths are kept per cluster name and data source name, created on first access.
    /// </summary>
    private RecentHistory GetRecentHistory()
    {
        return fContextManagerBase.GetSearchOptions().Labels().GetItems()
            .GetOrAdd(fDataSource.GetCluster().GetName(), fDataSource.GetName());
    }

    /// <summary>
    /// Validating handlers fire when a load starts, and Validated handlers when it ends.
    /// </summary>
    public void AddValidatingHandler(NotifyHandler handler)
    {
        fSchemaLoaded += handler;
    }

    public void RemoveValidatingHandler(NotifyHandler handler)
    {
        fSchemaLoaded -= handler;
    }

    public void AddValidatedHandler(NotifyHandler handler)
    {
        fSchemaLoadEnded += handler;
    }

    public void RemoveValidatedHandler(NotifyHandler handler)
    {
        fSchemaLoadEnded -= handler;
    }

    /// <summary>
    /// Log subscribers receive each message text with a flag marking errors; OnLogLine appends a
    /// newline and OnLog does not.
    /// </summary>
    public void AddMouseHandler(ValueChangeHandler handler)
    {
        fLogFunc += handler;
    }

    public void RemoveMouseHandler(ValueChangeHandler handler)
    {
        fLogFunc -= handler;
    }

    public void AddChangedHandler(ChangeHandler handler)
    {
        fStateChanged += handler;
    }

    public void RemoveChangedHandler(ChangeHandler handler)
    {
        fStateChanged -= handler;
    }
}
