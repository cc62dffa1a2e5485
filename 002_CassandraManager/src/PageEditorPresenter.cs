/*
 * Presents an editor panel over a session that is either linked to a type item or holds text the
 * user types. Binding sets the item, the session and the linked flag, then rebuilds the text and
 * the action states. The connect action parses a name from the text, creates an item through the
 * document controller and switches to the linked state. The refresh action compares the item with
 * the session's current definition. A drop handler registered in the constructor re-renders or
 * validates the panel on document changes, and the linked flag drives the tag, the text lock and
 * which action is shown.
 */
using System;
using System.Drawing;

internal sealed class PageEditorPresenter : CommandBase2, ResultModel, IViewItem
    {
    /// <summary>
    /// Three action states: connect is shown while unlinked, the second is kept hidden and refresh
    /// is shown while linked. The handlers of connect and refresh call back into this presenter.
    /// </summary>
    private readonly StateModel m_actionStatusDisconnected;
    private readonly StateModel m_actionStatusNone;
    private readonly StateModel m_actionStatusConnected;
    private readonly ObservableText m_text;
    /// <summary>
    /// The linked flag is read and written only through the two IsConnected overloads.
    /// </summary>
    private bool m_isConnected;
    private IContextItem m_item;
    private readonly IDocumentController m_documentController;
    private readonly AttributeCommandSink m_commandSink;
    private readonly IErrorReporter m_errorReporter;
    private readonly IKeyedLookup m_lookup;
    /// <summary>
    /// The session whose name forms the tag. Changes to it or to its cluster can validate the
    /// panel.
    /// </summary>
    private SessionNode m_session;
    private readonly ReportBuilder2 m_reportBuilder;

    public PageEditorPresenter(IDocumentController documentController, AttributeCommandSink commandSink, IErrorReporter errorReporter, IKeyedLookup lookup)
        {
        m_documentController = documentController ?? throw new ArgumentNullException(nameof(documentController));
        m_commandSink = commandSink ?? throw new ArgumentNullException(nameof(commandSink));
        m_errorReporter = errorReporter ?? throw new ArgumentNullException(nameof(errorReporter));
        m_lookup = lookup ?? throw new ArgumentNullException(nameof(lookup));
        m_actionStatusDisconnected = new StateModel( new StopHandler( () => performConnectEngine() ) );
        m_actionStatusConnected = new StateModel( new StopHandler( performRefresh ) );
        m_actionStatusNone = new StateModel();
        // Typed text recomputes the actions, so connect is enabled once there is text.
        m_text = new ObservableText( string.Empty, new Callback<string>( text => updateActionStates() ) );
        // The handler stays registered until ExecuteCore removes it, which it does with a new
        // delegate over the same method.
        m_documentController.AddDropHandler( new DropHandler( OnDocumentChanged ) );
        m_reportBuilder = new ReportBuilder2();
        }

    public void BindQuery(IContextItem item)
        {
        // Binds to an existing item as already linked, taking the model from the item itself.
        OnInit( item, item.GetModel(), true );
        }

    public void BindQueryWith(IContextItem item, IDocumentModel model)
        {
        // Binds with a separate model and starts unlinked, so the typed text can be connected
        // later.
        OnInit( item, model, false );
        }

    public override LinkDefinition GetTheme()
        {
        // An unlinked panel gives no theme link.
        if ( !IsConnected() )
            return null;
        return TreeEntry.FromAbjItem( GetTitle(), m_item );
        }

    protected override bool CanExecuteCore()
        {
        // There is nothing to ask about when the panel is linked or the text is empty. Otherwise
        // Yes proceeds only if connecting succeeds, No proceeds while unlinked and Cancel refuses.
        if ( IsConnected() || GetDataTable().IsEmpty() )
            return true;

        switch ( m_lookup.Ask( EmbeddedStringTable.GetString( 1324732472 ) ) )
            {
        case PromptResult.Yes:
            return performConnectEngine();
        case PromptResult.No:
            return true;
        case PromptResult.Cancel:
            return false;
        default:
            // Any other prompt result is not handled and throws.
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

    private void OnInit(IContextItem item, IDocumentModel model, bool connected)
        {
        m_item = item;
        // The flag is stored before UpdateText so the tag is built in the matching form.
        // base.Reset runs last, after the text and actions reflect the new binding.
        IsConnected( connected );
        // The cast requires the model to be a SessionNode, otherwise binding throws
        // InvalidCastException.
        m_session = (SessionNode)model;
        UpdateText();
        updateActionStates();
        base.Reset();
        }

    private bool performConnectEngine()
        {
        try
            {
            ValueParser2 parser = new ValueParser2();
            // The name is the second keyword of the typed text, and an empty result stops the
            // connect with an error.
            string sName = parser.ParseSecondKeyword( GetDataTable().GetValue() );
            if ( sName == string.Empty )
                {
                throw new ProcessingException( EmbeddedStringTable.GetString( 1324732422 ) );
                }

            // A type of that name already in the session also stops the connect, before the
            // session is changed.
            if ( m_session.GetTypeNodes().FindByName( sName ) != null )
                {
                throw new ProcessingException( EmbeddedStringTable.GetString( 1324732868 ) + sName + EmbeddedStringTable.GetString( 1324670666 ) );
                }

            // The whole text goes to the session, then the type with the parsed name is looked up
            // and an item is created for it.
            m_session.SelectKeyspace( GetDataTable().GetValue() );
            ConnectionOptions options = m_session.LookupType( sName );
            m_item = m_documentController.CreateFilter( m_session, options );
            }
        catch (Exception ex)
            {
            m_errorReporter.ReportError( ex.Message );
            return false;
            }

        // The flag must be true before UpdateText so the tag uses the item name and the text is
        // regenerated from the new item. updateActionStates then locks the text and swaps connect
        // for refresh.
        IsConnected( true );
        UpdateText();
        updateActionStates();
        // The command sink receives the new item together with this presenter only after the state
        // is updated.
        m_commandSink.ExecuteWith( m_item, this );
        return true;
        }

    private void performRefresh()
        {
        try
            {
            // The definition is reloaded by the item's name. If it differs, the new value is
            // assigned and the item is queued twice, once to reload and once to refresh; if it
            // matches, only the text is rebuilt.
            ConnectionOptions options = m_session.LookupType( m_item.GetName() );
            if ( !m_item.GetItem().IsEquivalentTo( options ) )
                {
                m_session.AssignTypeNodeValue( m_item, options );
                ((IProjectExplorer)m_documentController).AddFiles( new[] { new DocumentContext( m_item, DocumentSettings.Reload ), new DocumentContext( m_item, DocumentSettings.Refresh ) } );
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
        updateTag();
        updateScript();
        }

    private void updateTag()
        {
        // The linked tag joins the session name, a separator and the item name. The unlinked tag
        // is the session name with a fixed suffix.
        SetTag( IsConnected() ? m_session.GetName() + EmbeddedStringTable.GetString( 1324673714 ) + m_item.GetName() : m_session.GetName() + EmbeddedStringTable.GetString( 1324732833 ) );
        }

    private void updateScript()
        {
        // An unlinked panel has no item: its text is the user's own.
        if ( m_item == null )
            return;
        // The text is replaced by a report built from the item, which overwrites anything typed.
        GetDataTable().SetValue( m_reportBuilder.CreateReport( m_item.GetItem() ).Build() );
        }

    private void updateActionStates()
        {
        // Connect is shown only while unlinked and enabled only with non-empty text. Refresh is
        // shown only while linked, the second action is always hidden, and the text is locked
        // while linked.
        GetTextC().SetVisible( IsConnected() );
        GetTextA().SetVisible( !IsConnected() );
        GetTextB().SetVisible( false );
        GetDataTable().SetLocked( IsConnected() );
        GetTextA().SetEnabled( !IsConnected() && !GetDataTable().IsEmpty() );
        }

    private void OnDocumentChanged(IDocumentNode node, ChangeKind kind)
        {
        // For the bound item, removal validates the panel, modification re-renders it, and other
        // kinds are ignored.
        if ( ReferenceEquals( node, m_item ) )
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

        // When the session goes inactive or is removed, the panel is validated. An active session
        // with any other change ends here without the cluster being checked.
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

    public StateModel GetTextA()
        {
        return m_actionStatusDisconnected;
        }

    public StateModel GetTextB()
        {
        return m_actionStatusNone;
        }

    public StateModel GetTextC()
        {
        return m_actionStatusConnected;
        }

    public ObservableText GetDataTable()
        {
        return m_text;
        }

    public string GetQueryText()
        {
        // Both query accessors read the controller's search options on each call.
        return m_documentController.GetSearchOptions().Metadata().GetPath();
        }

    public int GetQueryLimit()
        {
        return m_documentController.GetSearchOptions().Metadata().GetPageSize();
        }

    private bool IsConnected()
        {
        return m_isConnected;
        }

    private void IsConnected(bool value)
        {
        m_isConnected = value;
        }

    public override Color? GetAccentColor()
        {
        return m_session.GetCluster().GetBook().BackgroundColor();
        }
    }
