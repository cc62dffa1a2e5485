/*
 * Drives an editor for one row of a session. It shows the row's state as text and, until
 * connected, lets the user type text whose first keyword names a new view to create. Select or
 * SelectSheet sets the row, the session and the connected state, then refreshes the title, the
 * text and the command cells. The primary cell runs Connect and the default cell runs RefreshView,
 * and UpdateCommands shows one or the other depending on the connected flag. Changes to the row,
 * its session or the session's cluster trigger Validate or a view update, and ExecuteCore unhooks
 * that listener.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

internal sealed class ItemEditorPresenter : CommandBase2, IBatchProcessor, IViewItem
{
	private readonly StateModel connectCell;
	private readonly StateModel secondaryCell;
	private readonly StateModel defaultCell;
	private readonly ObservableText titleText;
	private bool connected;
	private IGridRowRecord row;
	private readonly IDocumentController controller;
	private readonly LinkCommandSink linkSink;
	private readonly IErrorReporter errorReporter;
	private readonly IKeyedLookup lookup;
	private SessionNode session;
	private readonly ReportBuilder reportBuilder;
	

	public ItemEditorPresenter(IDocumentController pController, LinkCommandSink pLinkSink, IErrorReporter pErrorReporter, IKeyedLookup pLookup)
	{
		if (pController == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324716332));
		}
		if (pLinkSink == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324716313));
		}
		if (pErrorReporter == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324716290));
		}  
		if (pLookup == null)
		{
			throw new ArgumentNullException(EmbeddedStringTable.GetString(1324716303));
		}  

		controller = pController;
		linkSink = pLinkSink;
		errorReporter = pErrorReporter;
		lookup = pLookup;

        // The primary cell is the connect command and the default cell is the refresh command;
        // only one of them is visible at a time.
        connectCell = new StateModel(new StopHandler(() =>
		{
			Connect();
		}));
        defaultCell = new StateModel(new StopHandler(RefreshView));
		secondaryCell = new StateModel();
		titleText = new ObservableText();
		// Paired with the removal in ExecuteCore; the same method yields an equal delegate there,
		// so that removal detaches this handler.
		controller.AddDropHandler(new DropHandler(OnDocumentChanged));
		reportBuilder = new ReportBuilder();
	} 

    public void Select(IGridRowRecord pRow)
    {
        // A row selected on its own uses its own model and counts as connected; SelectSheet passes
        // a model and starts unconnected.
        Select(pRow, pRow.GetModel(), true);
    }

    public void SelectSheet(IGridRowRecord pRow, IDocumentModel pModel)
    {  
        Select(pRow, pModel, false);
    }

    public override LinkDefinition GetTheme()
    {
        if (!IsConnected())
            return null;

        return TreeEntry.FromBahItem(GetTitle(), row);
    }

    protected override bool CanExecuteCore()
    {
        // Only unconnected, non-empty text needs a prompt. Yes tries Connect and proceeds only if
        // it succeeded, No proceeds without connecting, and Cancel stops.
        if( IsConnected() || GetTitleItem().IsEmpty())
            return true;

       switch( lookup.Ask(EmbeddedStringTable.GetString(1324716792)))
        {
            case PromptResult.Yes :
                return Connect();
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
        controller.RemoveDropHandler(new DropHandler(OnDocumentChanged));
    }

    protected override string GetSubtitleCore()
    {
        return NodeHelpers.BuildDescription(GetRowBase());
    }

    private void Select(IGridRowRecord pRow, IDocumentModel pModel, bool pConnected)
    {
        row = pRow;
        SetConnected(pConnected);
        // The cast throws InvalidCastException if the model is not a SessionNode.
        session = (SessionNode)pModel;

        UpdateView();
        UpdateCommands();

        // Reset runs only after the view and commands have been refreshed for the new row.
        base.Reset();
    }

    private bool Connect()
    {
        try
        {
            ValueParser2 parser = new ValueParser2();
            // Only the first keyword names the view, but the whole text is passed to
            // SelectKeyspace below.
            string keyword = parser.ParseFirstKeyword(GetTitleItem().Current());
            if( keyword == string.Empty )
            {
                throw new ExportException2(EmbeddedStringTable.GetString(1324716747));
            }

            // A view with that name already in the session is refused rather than overwritten.
            if (session.GetViewNodes().FindByName(keyword) != null)
            {
                throw new ExportException2(EmbeddedStringTable.GetString(1324716678) + keyword + EmbeddedStringTable.GetString(1324670666));
            } 

            session.SelectKeyspace(GetTitleItem().Current());

            OptionSetRecord view = session.LookupView(keyword);
			this.row = controller.CreateLayer(session, view);

        }
        catch (Exception pe)
        {
            // Any failure, including the checks above, is shown to the user and leaves the editor
            // unconnected.
            errorReporter.ReportError(pe.Message);
            return false;
        }

        SetConnected(true);
        UpdateView();
        UpdateCommands();

        // The connected state and the view are updated before the link sink runs with the new row.
        linkSink.ExecuteWith(row, this);
        return true;

    } 

    private void RefreshView()
    {
        try
        {
            OptionSetRecord view = session.LookupView(row.GetName());
            // If the stored view differs from the row's state, the row is updated and the
            // controller is asked to reload and refresh it; otherwise only the text is redrawn.
            if (!row.GetRowState().IsEquivalentTo(view))
            {
                session.AssignViewNodeValue(row, view);
                ((IProjectExplorer)controller).AddFiles(new DocumentContext[]
                {
                    new DocumentContext(row, DocumentSettings.Reload),
                    new DocumentContext(row, DocumentSettings.Refresh)
                });
            }
            else
            {
                UpdateView();
            }
        }
        catch (Exception pe)
        {
            errorReporter.ReportError(pe.Message);
        }
        finally
        {
            // Runs in finally so the command cells match the connected state even after an error.
            UpdateCommands();
        }
    }

	private void UpdateView()
    {
        UpdateTitle();
        UpdateText();
	}

	private void UpdateTitle()
    {
        SetTag(IsConnected()
                    ? session.GetName() + EmbeddedStringTable.GetString(1324673714) + row.GetName()
                    : session.GetName() + EmbeddedStringTable.GetString(1324716644));
    }

	private void UpdateText()
    {
        GetTitleItem().Assign(reportBuilder.BuildReport(row.GetRowState()).Build());
    }

	private void UpdateCommands()
    {
        // When connected, refresh is shown and the text is locked. When unconnected, connect is
        // shown and is enabled only if the text is not empty. The secondary cell is always hidden.
        GetDefaultCell().SetVisible(IsConnected());
        GetPrimaryCell().SetVisible(!IsConnected());
        GetSecondaryCell().SetVisible(false);
        GetTitleItem().SetLocked(IsConnected());
        GetPrimaryCell().SetEnabled(!IsConnected() && !GetTitleItem().IsEmpty());
    }

    private void OnDocumentChanged(IDocumentNode pNode, ChangeKind pKind)
    {
        if ((object)pNode == row)
        {
            switch (pKind)
            {
                case ChangeKind.Removed:
                    Validate();
                    return;
                case ChangeKind.Renamed:
                    UpdateView();
                    return;
            }
            return;
        }

        if ((object)pNode == session)
        {
            // Because of the else-if, a change to the session itself never reaches the cluster
            // check.
            if (!((IDocumentModel)pNode).IsActive() || pKind == ChangeKind.Removed)
            {
                Validate();
                return;
            }
        }
        else if ((object)pNode == session.GetCluster())
        {
            if (!((IWorkbook)pNode).IsActive() || pKind == ChangeKind.Removed)
            {
                Validate();
            }
        }
    }

    public override DocumentSource GetRowBase()
    {
        return session;
    }

    public StateModel GetPrimaryCell()
    {
        return connectCell;
    }

    public StateModel GetSecondaryCell()
    {
        return secondaryCell;
    }

    public StateModel GetDefaultCell()
    {
        return defaultCell;
    }

    public ObservableText GetTitleItem()
    {
        return titleText;
    }

    public string GetKey()
    {
        // GetKey and GetIndex read the controller's current search metadata on every call instead
        // of a stored value.
        return controller.GetSearchOptions().Metadata().GetPath();
    }

    public int GetIndex()
    {
        return controller.GetSearchOptions().Metadata().GetPageSize();
    }

    private bool IsConnected()
    { 
        return connected;
    }

    private void SetConnected(bool pValue)
    { 
        connected = pValue;
    }

    public override Color? GetAccentColor()
    {
        return session.GetCluster().GetBook().BackgroundColor();
    }
}
