/*
 * Presents a panel over a session that either shows a provider's table script or runs a query
 * against the provider and shows the rows. Attaching sets the provider, the session and the
 * enabled flag, then rebuilds the text, the row limit and the action states. The connect action
 * parses a name from the typed text and creates a view for it. In Data mode, performRunExecution
 * runs a QueryExecutor on a task whose continuation, OnQueryCompleted, runs on the captured
 * synchronization context and loads the result table. m_executor and m_cancellation are shared by
 * start, cancel and completion: a non-null executor means a query is running, and only the current
 * executor's result is shown.
 */
using System;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;

internal sealed class SearchPanel : CommandBase2, IDataGridController, IViewItem
    {
    /// <summary>
    /// Five action states: connect while disabled, one kept hidden, refresh, run query and cancel.
    /// Each handler calls back into this panel.
    /// </summary>
    private readonly StateModel m_actionStatusDisconnected;
    private readonly StateModel m_actionStatusNone;
    private readonly StateModel m_actionStatusConnected;
    private readonly StateModel m_actionStatusRunQuery;
    /// <summary>
    /// The row limit is appended to the query text. It starts at 1000 and is replaced on each
    /// attach.
    /// </summary>
    private readonly SingleValueBase m_rowLimit;
    private readonly StateModel m_actionStatusCancel;
    private readonly ObservableText m_text;
    private readonly IDataTableEditor m_tableEditor;
    /// <summary>
    /// Subscriber delegates, combined and split by the Add and Remove methods below. Each is
    /// invoked only when non-null.
    /// </summary>
    private ResetHandler2 m_rowChangedHandler;
    private RefreshHandler2 m_sortHandler;
    private MessageAction m_scrollHandler;
    private PushAction m_resizeHandler;
    private IQueryProvider m_provider;
    private readonly IDocumentController m_documentController;
    private readonly IChangeSink m_changeSink;
    private readonly IErrorReporter m_errorReporter;
    private readonly IKeyedLookup m_lookup;
    private SessionNode m_session;
    private readonly CqlScriptFormatter m_scriptFormatter;
    /// <summary>
    /// The current view mode, which starts as Script.
    /// </summary>
    private ModeOld m_selection;
    private bool m_isEnabled;
    /// <summary>
    /// True once Data mode has started its query for the current text. UpdateText clears it.
    /// </summary>
    private bool m_isDataLoaded;
    private DataTable m_resultTable;
    /// <summary>
    /// The running query, or null when idle. It is compared by reference in OnQueryCompleted so
    /// stale results are dropped.
    /// </summary>
    private QueryExecutor m_executor;
    private CancellationTokenSource m_cancellation;

    public SearchPanel( IDocumentController documentController, IDataTableEditor tableEditor, IChangeSink changeSink,
        IErrorReporter errorReporter, IKeyedLookup lookup )
        {
        m_documentController = documentController ?? throw new ArgumentNullException( nameof(documentController) );
        m_tableEditor = tableEditor ?? throw new ArgumentNullException( nameof(tableEditor) );
        // The table editor's cell options are hidden and auto save is off from the start.
        GetMenu().GetCellOptions().SetVisible( false );
        GetMenu().SetAutoSave( false );
        m_changeSink = changeSink ?? throw new ArgumentNullException( nameof(changeSink) );
        m_errorReporter = errorReporter ?? throw new ArgumentNullException( nameof(errorReporter) );
        m_lookup = lookup ?? throw new ArgumentNullException( nameof(lookup) );

        m_actionStatusDisconnected = new StateModel( new StopHandler( () => performConnectEngine() ) );
        m_actionStatusConnected = new StateModel( new StopHandler( performRefresh ) );
        m_actionStatusNone = new StateModel();
        m_actionStatusRunQuery = new StateModel( new StopHandler( performRunExecution ) );
        m_actionStatusCancel = new StateModel( new StopHandler( performCancelExecution ) );
        m_rowLimit = new SingleValueBase( 1000 );
        // Typed text recomputes the actions, so connect is enabled once there is text.
        m_text = new ObservableText( string.Empty, new Callback<string>( text => updateActionStates() ) );
        m_documentController.AddDropHandler( new DropHandler( OnDocumentChanged ) );
        m_scriptFormatter = new CqlScriptFormatter();
        m_selection = ModeOld.Script;
        }

    /// <summary>
    /// Attaches an existing provider as enabled, taking the model from the provider.
    /// </summary>
    public void AddProvider( IQueryProvider provider )
        {
        Attach( provider, provider.GetModel(), true );
        }

    /// <summary>
    /// Attaches with a separate model and starts disabled, so typed text can be connected later.
    /// </summary>
    public void Attach( IQueryProvider provider, IDocumentModel model )
        {
        Attach( provider, model, false );
        }

    public override LinkDefinition GetTheme()
        {
        if ( !IsEnabled() )
            return null;
        return TreeEntry.FromAvcItem( GetTitle(), m_provider );
        }

    protected override bool CanExecuteCore()
        {
        // There is no prompt when the panel is enabled or the text is empty. Otherwise Yes
        // proceeds only if connecting succeeds, No proceeds, Cancel refuses, and any other result
        // throws.
        if ( IsEnabled() || GetEditor().IsEmpty() )
            return true;

        switch ( m_lookup.Ask( EmbeddedStringTable.GetString( 1324717979 ) ) )
            {
        case PromptResult.Yes:
            return performConnectEngine();
        case PromptResult.No:
            return true;
        case PromptResult.Cancel:
            return false;
        default:
            throw new ArgumentOutOfRangeException();
            }
        }

    protected override void ExecuteCore()
        {
        m_documentController.RemoveDropHandler( new DropHandler( OnDocumentChanged ) );
        }

    protected override string GetSubtitleCore()
        {
        return NodeHelpers.BuildDescription( GetRowBase() );
        }

    private void Attach( IQueryProvider provider, IDocumentModel model, bool enabled )
        {
        m_provider = provider;
        // The field is set directly, so unlike setEnabled no resize notification is sent on
        // attach.
        m_isEnabled = enabled;
        // The model must be a SessionNode or the cast throws.
        m_session = (SessionNode)model;
        UpdateText();
        // The row limit is reset after UpdateText. A query that UpdateText starts in Data mode
        // therefore still uses the previous limit.
        GetSortOrder().SetValue( m_documentController.GetSearchOptions().Histories().MaxRecentCount() );
        updateActionStates();
        base.Reset();
        }

    private bool performConnectEngine()
        {
        try
            {
            ValueParser2 parser = new ValueParser2();
            // The name is parsed from the typed text. An empty result means there is nothing to
            // connect and raises an error.
            string name = parser.ParseDocument( GetEditor().GetValue() );
            if ( name == string.Empty )
                {
                throw new AppException3( EmbeddedStringTable.GetString( 1324717926 ) );
                }

            // A function of that name already in the session also stops the connect, before the
            // session is touched.
            if ( m_session.GetFunctionNodes().FindByName( name ) != null )
                {
                throw new AppException3( EmbeddedStringTable.GetString( 1324717857 ) + name + EmbeddedStringTable.GetString( 1324670666 ) );
                }

            m_session.SelectKeyspace( GetEditor().GetValue() );
            ConfigurableNode node = m_session.LookupFunction( name );
            m_provider = m_documentController.CreateView( m_session, node );
            }
        catch ( Exception ex )
            {
            m_errorReporter.ReportError( ex.Message );
            return false;
            }

        // The panel is enabled first so the tag and actions use the provider. setEnabled fires the
        // resize handler only on a real change.
        setEnabled( true );
        UpdateText();
        updateActionStates();
        // The change sink receives the new provider together with this panel once the state is
        // updated.
        m_changeSink.Attach( m_provider, this );
        return true;
        }

    private void performRefresh()
        {
        try
            {
            // The function is reloaded by the provider's name. A different definition is assigned
            // and the provider is queued for reload and refresh; an equal one only re-renders the
            // text.
            ConfigurableNode node = m_session.LookupFunction( m_provider.GetName() );
            if ( !m_provider.GetQueryBuilder().IsEquivalentTo( node ) )
                {
                m_session.AssignFunctionNodeValue( m_provider, node );
                ((IProjectExplorer)m_documentController).AddFiles( new[] { new DocumentContext( m_provider, DocumentSettings.Reload ), new DocumentContext( m_provider, DocumentSettings.Refresh ) } );
                }
            else
                {
                UpdateText();
                }
            }
        catch ( Exception ex )
            {
            m_errorReporter.ReportError( ex.Message );
            }
        finally
            {
            updateActionStates();
            }
        }

    private void UpdateText()
        {
        // Any text update marks data as not loaded. In Data mode the query reruns at once, yet the
        // flag stays false, so a later switch to Data mode runs it again.
        m_isDataLoaded = false;
        updateTag();
        updateScript();
        if ( m_selection == ModeOld.Data )
            {
            performRunExecution();
            }
        }

    private void performRunExecution()
        {
        // The query joins fixed parts, the quoted provider name and the current row limit, with
        // the limit appended last.
        string query = EmbeddedStringTable.GetString( 1324670487 ) + CqlText.QuoteIdentifier( m_provider.GetName() )
            + EmbeddedStringTable.GetString( 1324720035 ) + GetSortOrder().GetValue();
        // A new source is created for every run. The previous source is cancelled before it is
        // replaced, so an earlier run stops and its result is dropped.
        m_cancellation?.Cancel();
        m_cancellation = new CancellationTokenSource();
        // The executor gets the session, its handle, the query and the token of the new source.
        m_executor = new QueryExecutor( m_session, m_session.GetSessionHandle(), query, m_cancellation.Token );
        // The old result is cleared before the new query runs, so no earlier table is held
        // meanwhile.
        m_resultTable = null;
        // The task is created unstarted so the continuation is attached before it can finish.
        // FromCurrentSynchronizationContext makes OnQueryCompleted run on the caller's context and
        // throws InvalidOperationException if there is none.
        Task<QueryExecutor> task = new Task<QueryExecutor>( m_executor.Execute );
        TaskScheduler scheduler = TaskScheduler.FromCurrentSynchronizationContext();
        task.ContinueWith( OnQueryCompleted, scheduler );
        // With m_executor set, updating the actions hides refresh, disables run and enables
        // cancel. Sort subscribers are then notified and the rows cleared before the task starts.
        updateActionStates();
        m_sortHandler?.Invoke();
        GetMenu().ClearRows();
        task.Start();
        }

    private void performCancelExecution()
        {
        // When no query is running, there is nothing to cancel.
        if ( m_executor == null )
            return;
        m_cancellation.Cancel();
        // Clearing the executor makes a late completion fail the reference check in
        // OnQueryCompleted, so it is ignored even if it finished.
        m_executor = null;
        updateActionStates();
        // Scroll subscribers receive a fixed message here, unlike the empty one sent on success.
        m_scrollHandler?.Invoke( EmbeddedStringTable.GetString( 1324719998 ) );
        }

    private void updateTag()
        {
        SetTag( IsEnabled() ? m_session.GetName() + EmbeddedStringTable.GetString( 1324673714 ) + m_provider.GetName() : m_session.GetName() + EmbeddedStringTable.GetString( 1324717851 ) );
        }

    private void updateScript()
        {
        // An unlinked panel has no provider: its text is the user's own.
        if ( m_provider == null )
            return;
        // The editor text is replaced by a table script built from the provider's query builder,
        // which overwrites anything typed.
        GetEditor().SetValue( m_scriptFormatter.BuildTableScript( m_provider.GetQueryBuilder() ).Build() );
        }

    private void updateActionStates()
        {
        // Refresh is shown only when enabled and idle. Connect is shown only when disabled and
        // enabled only with non-empty text. The third action is always hidden, and the editor is
        // locked while enabled.
        GetCellSource().SetVisible( IsEnabled() && m_executor == null );
        GetHeaderSource().SetVisible( !IsEnabled() );
        GetColumnSource().SetVisible( false );
        GetEditor().SetLocked( IsEnabled() );
        GetHeaderSource().SetEnabled( !IsEnabled() && !GetEditor().IsEmpty() );
        // Run, cancel and the row limit appear only in Data mode. Run is enabled while idle and
        // cancel while a query runs, so only one of the two is usable at a time.
        bool isDataMode = m_selection == ModeOld.Data;
        GetFilterSource().SetVisible( isDataMode );
        GetFilterSource().SetEnabled( isDataMode && m_executor == null );
        GetGroupSource().SetVisible( isDataMode );
        GetGroupSource().SetEnabled( isDataMode && m_executor != null );
        GetSortOrder().SetVisible( isDataMode );
        GetSortOrder().SetEditable( isDataMode );
        }

    private void OnDocumentChanged( IDocumentNode node, ChangeKind kind )
        {
        // Removal of the provider validates the panel, modification re-renders it and in Data mode
        // reruns the query, and other kinds are ignored.
        if ( ReferenceEquals( node, m_provider ) )
            {
            switch ( kind )
                {
            case ChangeKind.Removed:
                Validate();
                return;
            case ChangeKind.Modified:
                UpdateText();
                return;
                }
            return;
            }

        // When the session goes inactive or is removed, the panel is validated. The cluster is
        // checked the same way, but only when the node is not the session.
        if ( ReferenceEquals( node, m_session ) )
            {
            if ( !((IDocumentModel)node).IsActive() || kind == ChangeKind.Removed )
                {
                Validate();
                return;
                }
            }
        else if ( ReferenceEquals( node, m_session.GetCluster() ) )
            {
            if ( !((IWorkbook)node).IsActive() || kind == ChangeKind.Removed )
                {
                Validate();
                }
            }
        }

    public override DocumentSource GetRowBase()
        {
        return m_session;
        }

    public StateModel GetHeaderSource()
        {
        return m_actionStatusDisconnected;
        }

    public StateModel GetColumnSource()
        {
        return m_actionStatusNone;
        }

    public StateModel GetCellSource()
        {
        return m_actionStatusConnected;
        }

    public StateModel GetFilterSource()
        {
        return m_actionStatusRunQuery;
        }

    public SingleValueBase GetSortOrder()
        {
        return m_rowLimit;
        }

    public StateModel GetGroupSource()
        {
        return m_actionStatusCancel;
        }

    public ObservableText GetEditor()
        {
        return m_text;
        }

    public IDataTableEditor GetMenu()
        {
        return m_tableEditor;
        }

    public ModeOld GetSelection()
        {
        return m_selection;
        }

    public void SetSelection( ModeOld mode )
        {
        // The mode is stored and subscribers notified before acting on it, so an unknown mode
        // throws after both have happened.
        m_selection = mode;
        m_rowChangedHandler?.Invoke();
        switch ( m_selection )
            {
        case ModeOld.Script:
            // Script mode rebuilds the script text on every switch.
            updateScript();
            break;
        case ModeOld.Data:
            // Data mode starts the query once per text. The flag is set right after the start, not
            // when results arrive, so switching back and forth does not query again.
            if ( !m_isDataLoaded )
                {
                performRunExecution();
                m_isDataLoaded = true;
                }
            break;
        default:
            throw new ArgumentOutOfRangeException();
            }
        updateActionStates();
        }

    public void AddRowChangedHandler( ResetHandler2 handler )
        {
        // Handlers combine as multicast delegates. Removing one that was never added has no
        // effect.
        m_rowChangedHandler += handler;
        }

    public void RemoveRowChangedHandler( ResetHandler2 handler )
        {
        m_rowChangedHandler -= handler;
        }

    public void AddSortHandler( RefreshHandler2 handler )
        {
        m_sortHandler += handler;
        }

    public void RemoveSortHandler( RefreshHandler2 handler )
        {
        m_sortHandler -= handler;
        }

    public void AddScrollHandler( MessageAction handler )
        {
        m_scrollHandler += handler;
        }

    public void RemoveScrollHandler( MessageAction handler )
        {
        m_scrollHandler -= handler;
        }

    public void AddResizeHandler( PushAction handler )
        {
        m_resizeHandler += handler;
        }

    public void RemoveResizeHandler( PushAction handler )
        {
        m_resizeHandler -= handler;
        }

    public bool IsEnabled()
        {
        return m_isEnabled;
        }

    private void setEnabled( bool value )
        {
        // Resize subscribers are notified only on a real change: setting true when already true
        // sends nothing.
        if ( m_isEnabled != value )
            {
            m_isEnabled = value;
            m_resizeHandler?.Invoke();
            }
        }

    public string GetCaption()
        {
        // Both accessors read the controller's search options on each call.
        return m_documentController.GetSearchOptions().Metadata().GetPath();
        }

    public int GetRowCount()
        {
        return m_documentController.GetSearchOptions().Metadata().GetPageSize();
        }

    public override Color? GetAccentColor()
        {
        return m_session.GetCluster().GetBook().BackgroundColor();
        }

    private void OnQueryCompleted( Task<QueryExecutor> task )
        {
        // This runs on the captured context after the executor's Execute has returned.
        QueryExecutor executor = task.Result;
        // Cancelled runs and results from an executor that is no longer current are dropped,
        // leaving the state that the newer run or the cancel has set.
        if ( executor.IsCancelled() || !ReferenceEquals( executor, m_executor ) )
            return;

        // An empty error message means success: the result table is kept and loaded into the
        // editor. Otherwise the error text is passed on and no table is loaded.
        string message = string.Empty;
        if ( executor.GetErrorMessage() != string.Empty )
            {
            message = executor.GetErrorMessage();
            }
        else
            {
            m_resultTable = executor.GetResultTable();
            GetMenu().LoadTable( m_resultTable );
            }
        // The query is finished, so the actions return to idle and scroll subscribers receive the
        // message, which is empty on success.
        m_executor = null;
        updateActionStates();
        m_scrollHandler?.Invoke( message );
        }
    }
