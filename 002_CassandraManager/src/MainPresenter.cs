/*
 * Connects a session context (GetFirst), exposing column, index, trigger and property lists plus a
 * view mode, to a document tree view (GetSecond). The constructor subscribes to context events,
 * binds seventeen context commands to view actions and three boxes to view bindings, then
 * subscribes to view events; Detach undoes each group. Context events push single changes into the
 * view. View events push selections, value edits and tab changes back into the context.
 * RefreshView rebuilds every view list from the context's current state.
 */
using System;
using System.Collections.Generic;

internal sealed class MainPresenter : PresenterBase<ISessionContext, IDocumentTree>, IViewPresenter, IResultPair<ISessionContext, IDocumentTree>
{
    public MainPresenter(ISessionContext sessionContext, IDocumentTree documentTree, IAcceptor acceptor) : base(sessionContext, documentTree, acceptor)
    {
        // Creates a GridBinding over the session grid and the tree's placeholder view; the
        // presenter keeps no reference to it.
        new GridBinding(sessionContext.Grid(), documentTree.PlaceholderView());

        // Handler names do not always follow the event names (the export event goes to
        // OnColumnAdded, the log event to OnIndexSelected). Detach removes each one with a fresh
        // delegate over the same method, so both lists must stay in step.
        GetFirst().AddProcessStep(new ProcessStep(OnReloaded));
        GetFirst().AddModeChanged(new StartHandler2(OnModeChanged));
        GetFirst().AddPingHandler(new PingHandler(OnActivated));
        GetFirst().AddNotificationHandler(new MessageHandler4(OnMessageReceived));
        GetFirst().AddExportHandler(new ExportHandler(OnColumnAdded));
        GetFirst().AddColumnChanged(new ColumnChangedHandler(OnColumnChanged));
        GetFirst().AddColumnRemoved(new ColumnRemovedHandler(OnColumnRemoved));
        GetFirst().AddNameSelected(new MessageHandler3(OnColumnSelected));
        GetFirst().AddIndexAdded(new IndexAddedHandler(OnIndexAdded));
        GetFirst().AddIndexRemoved(new IndexRemovedHandler(OnIndexRemoved));
        GetFirst().AddLogHandler(new LogHandler2(OnIndexSelected));
        GetFirst().AddTriggerSelected(new ItemAction(OnTriggerAdded));
        GetFirst().AddTextChanged(new StringHandler(OnTriggerRemoved));
        GetFirst().AddMessageHandler(new MessageHandler(OnTriggerSelected));

        // These pair context commands with view actions one-to-one. Each one needs a matching
        // Refresh in Detach.
        BindingExtensions2.BindTo(GetFirst().RefreshCommand(), GetSecond().HelpAction());
        BindingExtensions2.BindTo(GetFirst().SaveCommand(), GetSecond().NewAction());
        BindingExtensions2.BindTo(GetFirst().AddRowCommand(), GetSecond().OpenAction());
        BindingExtensions2.BindTo(GetFirst().CopyCommand(), GetSecond().ExportAction());
        BindingExtensions2.BindTo(GetFirst().OpenInQueryCommand(), GetSecond().SaveAction());
        BindingExtensions2.BindTo(GetFirst().DeleteRowsCommand(), GetSecond().MoveUpAction());
        BindingExtensions2.BindTo(GetFirst().EditDataCommand(), GetSecond().MoveDownAction());
        BindingExtensions2.BindTo(GetFirst().AddColumnCommand(), GetSecond().AddAction());
        BindingExtensions2.BindTo(GetFirst().EditColumnCommand(), GetSecond().EditAction());
        BindingExtensions2.BindTo(GetFirst().DeleteColumnCommand(), GetSecond().RemoveAction());
        BindingExtensions2.BindTo(GetFirst().AddIndexCommand(), GetSecond().CopyAction());
        BindingExtensions2.BindTo(GetFirst().EditIndexCommand(), GetSecond().PasteAction());
        BindingExtensions2.BindTo(GetFirst().DeleteIndexCommand(), GetSecond().DeleteAction());
        BindingExtensions2.BindTo(GetFirst().AddTriggerCommand(), GetSecond().RefreshAction());
        BindingExtensions2.BindTo(GetFirst().DeleteTriggerCommand(), GetSecond().ImportAction());
        BindingExtensions2.BindTo(GetFirst().LoadDataCommand(), GetSecond().SearchAction());
        BindingExtensions2.BindTo(GetFirst().ApplyRowLimitCommand(), GetSecond().ReloadAction());

        // Links the row limit, search and filter boxes to view bindings; Detach releases them by
        // calling Unbind on the boxes.
        BindingExtensions.Bind(GetFirst().RowLimitBox(), GetSecond().LevelSelectorProperty());
        BindingExtensions.Bind(GetFirst().SearchBox(), GetSecond().TitleBinding());
        BindingExtensions.Bind(GetFirst().FilterBox(), GetSecond().DetailBinding());

        // View events flow back into the context: tab clears, the three selections and property
        // value edits.
        GetSecond().AddClearRequested(new ClearHandler(OnClearRequested));
        GetSecond().AddNodeSelected(new NameChangedHandler(OnNodeSelected));
        GetSecond().AddSourceSelected(new InfoHandler(OnSourceSelected));
        GetSecond().AddGroupSelected(new GroupSelectedHandler(OnGroupSelected));
        GetSecond().AddValueChanged(new NameValueHandler(OnValueChanged));
    }

    /// <summary>
    /// Trigger events from the context are mirrored into the view's member list and addressed by
    /// name.
    /// </summary>
    private void OnTriggerSelected(string name)
    {
        GetSecond().SelectMember(name);
    }

    private void OnTriggerRemoved(string name)
    {
        GetSecond().RemoveMember(name);
    }

    private void OnTriggerAdded(TriggerModel trigger)
    {
        GetSecond().AddMember(ToValuePair(trigger));
    }

    private void OnIndexSelected(string name)
    {
        GetSecond().SelectLabel(name);
    }

    private void OnIndexRemoved(string name)
    {
        GetSecond().RemoveLabel(name);
    }

    /// <summary>
    /// Index events are mirrored into the view's label list; ToLabel keeps the two parts of the
    /// qualified name.
    /// </summary>
    private void OnIndexAdded(QualifiedName index)
    {
        GetSecond().AddLabel(ToLabel(index));
    }

    private void OnColumnSelected(string name)
    {
        GetSecond().SelectProject(name);
    }

    /// <summary>
    /// Column events are mirrored into the view's project list, keyed by the column title.
    /// </summary>
    private void OnColumnRemoved(DisplayOptions column)
    {
        GetSecond().RemoveProject(column.GetTitle());
    }

    /// <summary>
    /// The old name is passed along because the column's title may have changed, and the view entry
    /// is found under its previous key.
    /// </summary>
    private void OnColumnChanged(DisplayOptions column, string oldName)
    {
        GetSecond().ReplaceProject(ToConnectionInfo(column), oldName);
    }

    /// <summary>
    /// Wired to the context's export event rather than a column event.
    /// </summary>
    private void OnColumnAdded(DisplayOptions column)
    {
        GetSecond().AddProject(ToConnectionInfo(column));
    }

    /// <summary>
    /// Undoes the constructor's wiring group by group: context handlers are removed by equal
    /// delegates, commands are refreshed, boxes unbound and view handlers removed.
    /// </summary>
    protected override void Detach()
    {
        GetFirst().RemoveProcessStep(new ProcessStep(OnReloaded));
        GetFirst().RemoveModeChanged(new StartHandler2(OnModeChanged));
        GetFirst().RemovePingHandler(new PingHandler(OnActivated));
        GetFirst().RemoveNotificationHandler(new MessageHandler4(OnMessageReceived));
        GetFirst().RemoveExportHandler(new ExportHandler(OnColumnAdded));
        GetFirst().RemoveColumnChanged(new ColumnChangedHandler(OnColumnChanged));
        GetFirst().RemoveColumnRemoved(new ColumnRemovedHandler(OnColumnRemoved));
        GetFirst().RemoveNameSelected(new MessageHandler3(OnColumnSelected));
        GetFirst().RemoveIndexAdded(new IndexAddedHandler(OnIndexAdded));
        GetFirst().RemoveIndexRemoved(new IndexRemovedHandler(OnIndexRemoved));
        GetFirst().RemoveLogHandler(new LogHandler2(OnIndexSelected));
        GetFirst().RemoveTriggerSelected(new ItemAction(OnTriggerAdded));
        GetFirst().RemoveTextChanged(new StringHandler(OnTriggerRemoved));
        GetFirst().RemoveMessageHandler(new MessageHandler(OnTriggerSelected));

        GetFirst().RefreshCommand().Refresh();
        GetFirst().SaveCommand().Refresh();
        GetFirst().AddRowCommand().Refresh();
        GetFirst().CopyCommand().Refresh();
        GetFirst().OpenInQueryCommand().Refresh();
        GetFirst().DeleteRowsCommand().Refresh();
        GetFirst().EditDataCommand().Refresh();
        GetFirst().AddColumnCommand().Refresh();
        GetFirst().EditColumnCommand().Refresh();
        GetFirst().DeleteColumnCommand().Refresh();
        GetFirst().AddIndexCommand().Refresh();
        GetFirst().EditIndexCommand().Refresh();
        GetFirst().DeleteIndexCommand().Refresh();
        GetFirst().AddTriggerCommand().Refresh();
        GetFirst().DeleteTriggerCommand().Refresh();
        GetFirst().LoadDataCommand().Refresh();
        GetFirst().ApplyRowLimitCommand().Refresh();
        GetFirst().RowLimitBox().Unbind();
        GetFirst().SearchBox().Unbind();
        GetFirst().FilterBox().Unbind();

        GetSecond().RemoveClearRequested(new ClearHandler(OnClearRequested));
        GetSecond().RemoveNodeSelected(new NameChangedHandler(OnNodeSelected));
        GetSecond().RemoveSourceSelected(new InfoHandler(OnSourceSelected));
        GetSecond().RemoveGroupSelected(new GroupSelectedHandler(OnGroupSelected));
        GetSecond().RemoveValueChanged(new NameValueHandler(OnValueChanged));
    }

    /// <summary>
    /// Fills the view from the context's current state before showing it.
    /// </summary>
    protected override void Synchronize()
    {
        RefreshView();
        GetSecond().Show();
    }

    /// <summary>
    /// View edits go straight into the context by property name.
    /// </summary>
    private void OnValueChanged(string name, string value)
    {
        GetFirst().ApplyValue(name, value);
    }

    /// <summary>
    /// The view's node, source and group selections map to the context's column, index and trigger
    /// selection respectively.
    /// </summary>
    private void OnNodeSelected(string name)
    {
        GetFirst().SelectColumn(name);
    }

    private void OnSourceSelected(string name)
    {
        GetFirst().SelectIndex(name);
    }

    private void OnGroupSelected(string name)
    {
        GetFirst().SelectTrigger(name);
    }

    /// <summary>
    /// A context reload triggers a full rebuild rather than an incremental update.
    /// </summary>
    private void OnReloaded()
    {
        RefreshView();
    }

    /// <summary>
    /// The notification text is passed to the view as the name of the project to expand.
    /// </summary>
    private void OnMessageReceived(string message)
    {
        GetSecond().ExpandProject(message);
    }

    /// <summary>
    /// On the context's ping, the view's selection is cleared.
    /// </summary>
    private void OnActivated()
    {
        GetSecond().ClearSelection();
    }

    /// <summary>
    /// Context to view: the current view mode becomes the selected tab kind.
    /// </summary>
    private void OnModeChanged()
    {
        GetSecond().SetSelectedTabKind(ToTabKind(GetFirst().ViewMode()));
    }

    /// <summary>
    /// View to context: the selected tab kind is turned back into a view mode through the inverse
    /// map ToViewMode.
    /// </summary>
    private void OnClearRequested()
    {
        GetFirst().SetViewMode(ToViewMode(GetSecond().SelectedTabKind()));
    }

    /// <summary>
    /// Each list is built from scratch, set on the view, and then the context's current item is
    /// selected by name.
    /// </summary>
    private void RefreshView()
    {
        // The placeholder is visible exactly while the context reports editing.
        GetSecond().SetPlaceholderVisible(GetFirst().IsEditing());
        GetSecond().SetSelectedTabKind(ToTabKind(GetFirst().ViewMode()));

        List<ConnectionInfo2> projects = new List<ConnectionInfo2>();
        List<LabelRecord> labels;
        List<ValuePair> members;
        List<NamedValue> properties;

        foreach (DisplayOptions column in GetFirst().Columns())
        {
            projects.Add(ToConnectionInfo(column));
        }
        GetSecond().SetProjects(projects);
        GetSecond().SelectProject(GetFirst().SelectedColumn());

        labels = new List<LabelRecord>();
        foreach (QualifiedName index in GetFirst().Indexes())
        {
            labels.Add(ToLabel(index));
        }
        GetSecond().SetLabels(labels);
        GetSecond().SelectLabel(GetFirst().SelectedIndex());

        // The members page is shown only when SupportsTriggers is true, and the member list and
        // trigger selection are set only in that case.
        GetSecond().SetMembersPageVisible(GetFirst().SupportsTriggers());
        if (GetFirst().SupportsTriggers())
        {
            members = new List<ValuePair>();
            foreach (TriggerModel trigger in GetFirst().Triggers())
            {
                members.Add(ToValuePair(trigger));
            }
            GetSecond().SetMembers(members);
            GetSecond().SelectMember(GetFirst().SelectedTrigger());
        }

        // Properties have no selection step; only the rows are replaced.
        properties = new List<NamedValue>();
        foreach (PathInfo property in GetFirst().Properties())
        {
            properties.Add(ToNamedValue(property));
        }
        GetSecond().SetPropertyRows(properties);
    }

    /// <summary>
    /// One-to-one map between the six view modes and the six tab kinds. Any other value throws
    /// ArgumentOutOfRangeException, with an embedded string as its parameter name.
    /// </summary>
    private static TabKind ToTabKind(TableViewMode mode)
    {
        switch (mode)
        {
            case TableViewMode.Data:
                return TabKind.Data;
            case TableViewMode.Columns:
                return TabKind.Columns;
            case TableViewMode.Indexes:
                return TabKind.Indexes;
            case TableViewMode.Triggers:
                return TabKind.Triggers;
            case TableViewMode.Properties:
                return TabKind.Properties;
            case TableViewMode.Script:
                return TabKind.Script;
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324707382));
        }
    }

    /// <summary>
    /// Inverse of ToTabKind; a new mode needs a case in both methods, or a round trip throws.
    /// </summary>
    private static TableViewMode ToViewMode(TabKind kind)
    {
        switch (kind)
        {
            case TabKind.Data:
                return TableViewMode.Data;
            case TabKind.Columns:
                return TableViewMode.Columns;
            case TabKind.Indexes:
                return TableViewMode.Indexes;
            case TabKind.Triggers:
                return TableViewMode.Triggers;
            case TabKind.Properties:
                return TableViewMode.Properties;
            case TabKind.Script:
                return TableViewMode.Script;
            default:
                throw new ArgumentOutOfRangeException(EmbeddedStringTable.GetString(1324707363));
        }
    }

    /// <summary>
    /// Copies the column's title, subtitle and three flags in the order the ConnectionInfo2
    /// constructor takes them.
    /// </summary>
    private static ConnectionInfo2 ToConnectionInfo(DisplayOptions column)
    {
        return new ConnectionInfo2(column.GetTitle(), column.GetSubtitle(), column.GetShowHeader(), column.GetAllowResize(), column.GetShowFooter());
    }

    private static LabelRecord ToLabel(QualifiedName index)
    {
        return new LabelRecord(index.First(), index.Second());
    }

    private static NamedValue ToNamedValue(PathInfo property)
    {
        return new NamedValue(property.GetPath(), property.GetTitle(), property.IsEnabled());
    }

    private ValuePair ToValuePair(TriggerModel trigger)
    {
        return new ValuePair(trigger.GetName(), trigger.GetBody());
    }
}
