/*
 * Declares the view-side contracts for the main window, editors, explorers, grids, forms,
 * workspace panes, designers and the shell. Views expose their sub-parts through getter methods
 * that return binding or source objects, and expose events as Add/Remove handler pairs. Where a
 * view has a selection, it is read and written through a matching Get/Set pair whose type differs
 * per view. System.Data is imported for the DataTable that IGridView binds to.
 */
using System.Collections.Generic;
using System.Data;

internal interface IMainView : IPanelHost
{
    void ShowLoadPrompt();
    void ShowMessage(string message);
    INodeSource GetHeader();
    INodeSource GetFooter();
    ControlBinding GetToolbar();
    IGridView GetMenu();
    SelectionInfo GetSelection();
    /// <summary>
    /// SetSelection takes the same SelectionInfo type GetSelection returns, so a selection can be
    /// saved and restored.
    /// </summary>
    void SetSelection(SelectionInfo selection);
    void AddClickHandler(ShutdownHandler2 handler);
    void RemoveClickHandler(ShutdownHandler2 handler);
}

internal interface IEditorView2 : IPanelHost
{
    void RefreshView();
    void ShowMessage(string message);
    /// <summary>
    /// Takes both a text and an integer position rather than a position alone.
    /// </summary>
    void MoveCaret(string text, int position);
    void SetReadOnly(bool readOnly);
    INodeSource GetHeader();
    INodeSource GetStatusItems();
    INodeSource GetSidebar();
    INodeSource GetTabs();
    INodeSource GetContextMenu();
    INumericBinding GetPreview();
    ControlBinding GetToolbar();
    IGridView GetMenu();
    ModeNew GetSelection();
    /// <summary>
    /// ModeNew here plays the role SelectionInfo plays in IMainView.
    /// </summary>
    void SetSelection(ModeNew selection);
    void AddClickHandler(ClosedHandler handler);
    void RemoveClickHandler(ClosedHandler handler);
}

/// <summary>
/// Inherits IItemProvider, so every explorer also supplies GetItems. Items are addressed by name
/// string in some methods and by IProjectItem in others.
/// </summary>
internal interface IProjectExplorer : IItemProvider
{
    void Load();
    void AddItem(MenuItem item);
    /// <summary>
    /// Takes IEnumerable&lt;DocumentContext&gt;, the type IEditorFactory.BuildFiles returns, so
    /// factory output can be passed straight in. AddFile handles a single file.
    /// </summary>
    void AddFiles(IEnumerable<DocumentContext> files);
    void AddFile(DocumentContext file);
    bool HasSelection();
    void CreateFolder(string name);
    void RenameItem(string name);
    void RefreshTree();
    void DeleteItem(string name);
    void AddItemTo(IDocumentNode parent, MenuItem item);
    IProjectItem FindItem(string name);
    void MoveItem(IProjectItem item, string target);
    IProjectItem CreateItem(string name);
    void RemoveItem(IProjectItem item);
    /// <summary>
    /// ChoiceValue is also the node type returned by GetSelectedNodes and
    /// IProjectItem.GetChildNodes, so nodes from either can be relabelled.
    /// </summary>
    void SetNodeLabel(ChoiceValue node, string label);
    IEntity GetSearchOptions();
    IEnumerable<ChoiceValue> GetSelectedNodes();
    ItemList<IProjectItem> GetItemList();
    /// <summary>
    /// DropHandler receives the affected node and a ChangeKind.
    /// </summary>
    void AddDropHandler(DropHandler handler);
    void RemoveDropHandler(DropHandler handler);
    void AddRefreshHandler(Refresh handler);
    void RemoveRefreshHandler(Refresh handler);
}

internal interface IProjectItem : IDocumentNode
{
    /// <summary>
    /// Renames the item itself, whereas IProjectExplorer.RenameItem works from a name string.
    /// </summary>
    void Rename(string name);
    IEnumerable<ChoiceValue> GetChildNodes();
}

internal interface IDataGridController : IViewItem
{
    void AddProvider(IQueryProvider provider);
    /// <summary>
    /// AddProvider takes only a query provider, while Attach pairs a provider with an
    /// IDocumentModel.
    /// </summary>
    void Attach(IQueryProvider provider, IDocumentModel model);
    bool IsEnabled();
    StateModel GetHeaderSource();
    StateModel GetColumnSource();
    StateModel GetCellSource();
    StateModel GetFilterSource();
    SingleValueBase GetSortOrder();
    StateModel GetGroupSource();
    ObservableText GetEditor();
    ModeOld GetSelection();
    /// <summary>
    /// Selection uses ModeOld here, a different type from the other views' selection pairs.
    /// </summary>
    void SetSelection(ModeOld selection);
    IDataTableEditor GetMenu();
    string GetCaption();
    int GetRowCount();
    void AddRowChangedHandler(ResetHandler2 handler);
    void RemoveRowChangedHandler(ResetHandler2 handler);
    void AddSortHandler(RefreshHandler2 handler);
    void RemoveSortHandler(RefreshHandler2 handler);
    void AddScrollHandler(MessageAction handler);
    void RemoveScrollHandler(MessageAction handler);
    void AddResizeHandler(PushAction handler);
    void RemoveResizeHandler(PushAction handler);
}

/// <summary>
/// Combines IWorkspaceView and IViewItem. Connections can be added as an IWorkbook or through an
/// IDocumentModel source.
/// </summary>
internal interface IDatabaseExplorer : IWorkspaceView, IViewItem
{
    void AddConnection(IWorkbook workbook);
    void AddConnectionSource(IDocumentModel model);
    /// <summary>
    /// Lookup by name returns a sequence of SettingEntry values, so several or no matches are
    /// possible.
    /// </summary>
    IEnumerable<SettingEntry> FindTables(string name);
    IDataTableEditor GetNodeMenu();
    IEnumerable<string> GetDatabaseNames();
    IEnumerable<string> GetSchemaNames();
    void AddRefreshHandler(TablesChangedHandler handler);
    void RemoveRefreshHandler(TablesChangedHandler handler);
    void AddClosedHandler(ActionHandler3 handler);
    void RemoveClosedHandler(ActionHandler3 handler);
    void AddOpenedHandler(PairHandler handler);
    void RemoveOpenedHandler(PairHandler handler);
    void AddErrorHandler(IntAction handler);
    void RemoveErrorHandler(IntAction handler);
}

/// <summary>
/// Grid contract bound to a System.Data DataTable. Cell clicks, row additions, row deletions and
/// selection changes share the RowsHandler delegate type, while key events use RowPredicate.
/// </summary>
internal interface IGridView
{
    void SetDataTable(DataTable table);
    void SetReadOnly(bool readOnly);
    bool IsReadOnly();
    void SetMultiSelect(bool multiSelect);
    /// <summary>
    /// Exposed as its own query alongside IsReadOnly.
    /// </summary>
    bool CanEdit();
    INodeSource GetColumns();
    INodeSource GetRows();
    INodeSource GetGroups();
    void AddCellClickHandler(RowsHandler handler);
    void RemoveCellClickHandler(RowsHandler handler);
    void AddKeyHandler(RowPredicate handler);
    void RemoveKeyHandler(RowPredicate handler);
    void AddRowAddedHandler(RowsHandler handler);
    void RemoveRowAddedHandler(RowsHandler handler);
    void AddRowDeletedHandler(RowsHandler handler);
    void RemoveRowDeletedHandler(RowsHandler handler);
    void AddSelectionChangedHandler(RowsHandler handler);
    void RemoveSelectionChangedHandler(RowsHandler handler);
}

/// <summary>
/// Dirty and valid state each have a getter and setter. Save, cancel, validate and reset events
/// share ConfirmHandler2, so one handler instance can be attached to any of them.
/// </summary>
internal interface IFormController
{
    void AttachForm(RunBody body);
    void Reset();
    bool IsDirty();
    void SetDirty(bool dirty);
    bool IsValid();
    void SetValid(bool valid);
    bool IsVisible();
    void AddSaveHandler(ConfirmHandler2 handler);
    void RemoveSaveHandler(ConfirmHandler2 handler);
    void AddCancelHandler(ConfirmHandler2 handler);
    void RemoveCancelHandler(ConfirmHandler2 handler);
    void AddValidateHandler(ConfirmHandler2 handler);
    void RemoveValidateHandler(ConfirmHandler2 handler);
    void AddChangedHandler(ProgressCallback handler);
    void RemoveChangedHandler(ProgressCallback handler);
    void AddClosingHandler(ErrorHandler handler);
    void RemoveClosingHandler(ErrorHandler handler);
    void AddResetHandler(ConfirmHandler2 handler);
    void RemoveResetHandler(ConfirmHandler2 handler);
}

internal interface IWorkspace : IPanelHost
{
    INodeSource GetHeader();
    INodeSource GetStatusBar();
    INodeSource GetFooter();
    INodeSource GetPanels();
    IStringListStore GetSettings();
    CheckBinding GetMainPane();
    CheckBinding GetLeftPane();
    CheckBinding GetRightPane();
    CheckBinding GetBottomPane();
    CheckBinding GetTopPane();
    CheckBinding GetRibbon();
    CheckBinding GetStatusArea();
    CheckBinding GetFilterArea();
    CheckBinding GetCommandBar();
    void Layout();
    /// <summary>
    /// Addresses a panel by name string, whereas the pane getters above return CheckBinding
    /// objects.
    /// </summary>
    void SetPanelVisible(string name, bool visible);
    void ResetLayout();
    void ApplyTheme(PanelView view);
}

internal interface IObjectExplorer : IPanelHost
{
    void SetStatus(StatusCode status);
    void AddTags(IEnumerable<string> tags);
    /// <summary>
    /// Takes added and removed tags in one call, alongside the separate AddTags and RemoveTags.
    /// </summary>
    void MergeTags(IEnumerable<string> added, IEnumerable<string> removed);
    void RemoveTags(IEnumerable<string> tags);
    void AddRecords(IEnumerable<SearchOptions> records);
    INodeSource GetNodes();
    INodeSource GetColumns();
    INodeSource GetIndexes();
    INodeSource GetTriggers();
    CheckBinding GetViews();
    CheckBinding GetProcedures();
    CheckBinding GetFunctions();
    CheckBinding GetEvents();
    INumericBinding GetCommands();
    INumericBinding GetShortcuts();
    CheckBinding GetTemplates();
    IFilterPanel2 GetSchema();
    IDataProvider GetTreeState();
    void SetFilter(string filter);
    void AddExpandHandler(NoteHandler handler);
    void RemoveExpandHandler(NoteHandler handler);
    void AddSelectHandler(TextHandler2 handler);
    void RemoveSelectHandler(TextHandler2 handler);
    /// <summary>
    /// ItemRenamedHandler passes the old and new names, so a subscriber can find the entry under
    /// its previous name.
    /// </summary>
    void AddRenameHandler(ItemRenamedHandler handler);
    void RemoveRenameHandler(ItemRenamedHandler handler);
}

internal interface IRecordView2 : IViewItem
{
    /// <summary>
    /// Accepts an IGridRecord, which also carries IReadOnlyFlag and exposes GetRecordState.
    /// </summary>
    void AttachRecord(IGridRecord record);
    StateModel GetStartCommand();
    StateModel GetRowSource();
    ObservableText GetRowEditor();
    ValueSource GetRowCollection();
    ObservableText GetCellEditor();
    ValueSource GetCellCollection();
    ObservableText GetHeaderEditor();
    BooleanItem GetReplaceExisting();
    ValueSource GetColumnCollection();
    ObservableText GetFooterEditor();
    ObservableText GetGroupEditor();
    /// <summary>
    /// Key and mouse events share the parameterless StateHandler, so subscribers are not told which
    /// input occurred.
    /// </summary>
    void AddKeyHandler(StateHandler handler);
    void RemoveKeyHandler(StateHandler handler);
    void AddMouseHandler(StateHandler handler);
    void RemoveMouseHandler(StateHandler handler);
    void AddPaintHandler(FlagHandler2 handler);
    void RemovePaintHandler(FlagHandler2 handler);
    void AddLoadedHandler(LogHandler3 handler);
    void RemoveLoadedHandler(LogHandler3 handler);
}

internal interface IQueryEditor : IViewBase
{
    void SetQueryText(string text);
    void SetWorkbook(IWorkbook workbook);
    bool IsRunning();
    IOptionsSet GetPrimaryResult();
    IOptionsSet GetSecondaryResult();
    ValueSource GetParameters();
    ObservableText GetParameterEditor();
    IReadOnlyList<string> GetHistory();
    /// <summary>
    /// History is exchanged as IReadOnlyList&lt;string&gt; in both directions.
    /// </summary>
    void SetHistory(IReadOnlyList<string> history);
    SingleValueBase GetTimings();
    BooleanItem GetRowItems();
    ObservableText GetTextEditor();
    ObservableText GetOutputEditor();
    BooleanItem GetSnippetItems();
    BooleanItem GetCompletionItems();
    ObservableText GetHoverEditor();
    SingleValueBase GetSyntaxTree();
    ValueSource GetResultSource();
    BooleanItem GetErrorItems();
    ObservableText GetErrorEditor();
    SingleValueBase GetStatistics();
    ObservableText GetFindEditor();
    ObservableText GetReplaceEditor();
    BooleanItem GetMarkerItems();
    ObservableText GetGutterEditor();
    ObservableText GetScrollEditor();
    BooleanItem GetLineItems();
    BooleanItem GetTokenItems();
    ObservableText GetTokenEditor();
    ObservableText GetIndentEditor();
    BooleanItem GetFoldItems();
    ObservableText GetFoldEditor();
    ObservableText GetBreakpointEditor();
    ValueSource GetWatchList();
    BooleanItem GetWatchItems();
    ColorControl GetCursor();
    /// <summary>
    /// Warnings come back as a mutable IList&lt;string&gt;, unlike the read-only history list.
    /// </summary>
    IList<string> GetWarnings();
}

internal interface IFilterPanel : IEntityBase
{
    void SetExpanded(bool expanded);
    ControlBinding GetFilterBar();
    ControlBinding GetSearchBar();
    /// <summary>
    /// Filter values are supplied as a string sequence.
    /// </summary>
    void SetFilterValues(IEnumerable<string> values);
}

/// <summary>
/// Inherits both IPageEditor and IEntityBase, adding sections through TabSelection values.
/// </summary>
internal interface IReportDesigner : IPageEditor, IEntityBase
{
    void AddSection(TabSelection selection);
    INumericBinding GetDesignTools();
    IStringListStore GetPageSettings();
    CheckBinding GetBands();
    IStringListStore GetMarginSettings();
    IStringListStore GetPaperSettings();
    CheckBinding GetPageItems();
    CheckBinding GetGridItems();
}

internal interface INamedConnection : IViewBase
{
    /// <summary>
    /// The name is available as a plain string and as an editable ObservableText from
    /// GetNameEditor.
    /// </summary>
    string GetConnectionName();
    ObservableText GetNameEditor();
    IOptionsSet GetConnectionSettings();
}

internal interface ITableView : IViewItem
{
    void AttachSource(IDocumentModel model);
    StateModel GetPrimarySource();
    StateModel GetHeaderSource();
    StateModel GetDetailSource();
    StateModel GetSummarySource();
    ValueSource GetSettings();
    BooleanItem GetMainPane();
    BooleanItem GetEditorPanel();
    BooleanItem GetLeftPanel();
    BooleanItem GetRightPanel();
    BooleanItem GetTopPanel();
    BooleanItem GetBottomPanel();
    BooleanItem GetStatusPanel();
    BooleanItem GetSearchPanel();
    BooleanItem GetFilterPanel();
    SessionState GetMenuModel();
    /// <summary>
    /// Validating and validated events share NotifyHandler, so only the registration method
    /// distinguishes them.
    /// </summary>
    void AddValidatingHandler(NotifyHandler handler);
    void RemoveValidatingHandler(NotifyHandler handler);
    void AddChangedHandler(ChangeHandler handler);
    void RemoveChangedHandler(ChangeHandler handler);
    void AddValidatedHandler(NotifyHandler handler);
    void RemoveValidatedHandler(NotifyHandler handler);
    void AddMouseHandler(ValueChangeHandler handler);
    void RemoveMouseHandler(ValueChangeHandler handler);
}

internal interface IShellView
{
    /// <summary>
    /// Documents are opened by IIdentityInfo rather than by path or name.
    /// </summary>
    void OpenDocument(IIdentityInfo identity);
    void AddPanel(MenuItem item);
    ItemList2 GetDocument();
    void Activate();
    void Close();
    IDocumentNode GetActiveNode();
    string GetTitle();
    ProjectState GetProjectState();
    string GetStatusText();
    int GetProgress();
    /// <summary>
    /// Status text, progress and busy state can each be polled, alongside the show, hide and
    /// shutdown subscriptions.
    /// </summary>
    bool IsBusy();
    void AddShowHandler(ReportHandler2 handler);
    void RemoveShowHandler(ReportHandler2 handler);
    void AddHideHandler(ResetHandler handler);
    void RemoveHideHandler(ResetHandler handler);
    /// <summary>
    /// ShutdownHandler is parameterless.
    /// </summary>
    void AddShutdownHandler(ShutdownHandler handler);
    void RemoveShutdownHandler(ShutdownHandler handler);
}

internal interface IDesignSurface
{
    void AddControl(IViewItem item);
    void RemoveControl(IViewItem item);
    void ClearSelection();
    /// <summary>
    /// BeginEdit and EndEdit are separate calls, which lets an implementation bracket a series of
    /// edits between them.
    /// </summary>
    void BeginEdit();
    void EndEdit();
    void Highlight(IViewItem item);
    /// <summary>
    /// Takes old and new names in the same order as ItemRenamedHandler.
    /// </summary>
    void RenameControl(string oldName, string newName);
    /// <summary>
    /// Layout registration takes a LinkDefinition value instead of a delegate, the same type
    /// GetLinks and SetLinks exchange as arrays.
    /// </summary>
    void AddLayoutHandler(LinkDefinition link);
    void RemoveLayoutHandler(LinkDefinition link);
    StateModel GetPropertyItems();
    IViewItem GetActiveControl();
    void SetActiveControl(IViewItem item);
    /// <summary>
    /// Controls come back as an array, while a single active control is read and set through the
    /// pair above.
    /// </summary>
    IViewItem[] GetControls();
    LinkDefinition[] GetLinks();
    void SetLinks(LinkDefinition[] links);
    void AddTickHandler(TickHandler handler);
    void RemoveTickHandler(TickHandler handler);
    void AddDesignHandler(ItemsChangedHandler handler);
    void RemoveDesignHandler(ItemsChangedHandler handler);
}

internal interface IColumnEditor : IEntityBase
{
    void SetReadOnly(bool readOnly);
    /// <summary>
    /// Read-only and unique are set through separate boolean setters with no getters in this
    /// contract.
    /// </summary>
    void SetUnique(bool unique);
    ControlBinding GetColumnBar();
    IStringListStore GetColumnSettings();
    CheckBinding GetCheckItems();
    CheckBinding GetValueItems();
    CheckBinding GetRuleItems();
    INodeSource GetKeyNodes();
    INodeSource GetSamples();
}
