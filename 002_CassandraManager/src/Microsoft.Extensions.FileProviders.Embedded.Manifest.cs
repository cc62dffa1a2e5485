/*
 * Declares the contracts between the workspace UI and the document layer. Views expose option
 * sets, observable texts and boolean items, and take event handlers through paired Add/Remove
 * methods. The document controller creates workbook handles, and from them creates editors and
 * bindings that the panel hosts later attach to. The file also declares the document tree node
 * interface, with parent, child and sibling links, along with the delegates these interfaces use.
 */
using System;

/// <summary>
/// Every Add method here has a Remove counterpart that takes the same delegate type, so a caller
/// can unsubscribe with the handler instance it subscribed.
/// </summary>
internal interface IWorkspaceView : IViewItem
{
    void SetZoomLevel(int level);
    void SetOffset(int offset);
    void ShowStatus(string text, int position, int length, int kind);
    void SetDate(int year, int month, int day);
    void SetTitle(string title);
    string GetTitle2();
    void SetDescription(string description);
    int GetRowHeight();
    void SetRowHeight(int height);
    bool IsReadOnly2();
    TimeSpan GetElapsed();
    /// <summary>
    /// Each of these getters returns an IOptionsSet for one part of the window layout.
    /// </summary>
    IOptionsSet GetHeaderBar();
    IOptionsSet GetFooterBar();
    IOptionsSet GetToolStrip();
    IOptionsSet GetStatusStrip();
    IOptionsSet GetSideMenu();
    IOptionsSet GetNavTree();
    IOptionsSet GetListView();
    IOptionsSet GetPreviewPane();
    IOptionsSet GetEditorPane();
    IOptionsSet GetRibbon();
    IOptionsSet GetTabStrip();
    IOptionsSet GetScrollBar();
    /// <summary>
    /// Each dock is exposed as an ObservableText, and the left and right sides also have a
    /// BooleanItem for their panel.
    /// </summary>
    ObservableText GetLeftDock();
    BooleanItem GetLeftPanel();
    ObservableText GetRightDock();
    BooleanItem GetRightPanel();
    ObservableText GetTopDock();
    IOptionsSet GetTimeline();
    bool IsDirty();
    string GetFileName();
    int GetSelectedIndex();
    int GetItemCount();
    void SetSelectedIndex(int index);
    void AddItem(NoticeHandler handler);
    void RemoveItem(NoticeHandler handler);
    void AddBookmark(Trigger trigger);
    void RemoveBookmark(Trigger trigger);
    void AddComment(FinishHandler handler);
    void RemoveComment(FinishHandler handler);
    /// <summary>
    /// AddLink takes ProgressHandler and AddProgress takes ProgressHandler2, which are different
    /// delegate types, so the same method cannot be passed to both unless it matches both
    /// signatures.
    /// </summary>
    void AddLink(ProgressHandler handler);
    void RemoveLink(ProgressHandler handler);
    void AddNote(TagHandler handler);
    void RemoveNote(TagHandler handler);
    void AddTag(TitleHandler handler);
    void RemoveTag(TitleHandler handler);
    void AddProgress(ProgressHandler2 handler);
    void RemoveProgress(ProgressHandler2 handler);
    void AddRevision(SimpleAction action);
    void RemoveRevision(SimpleAction action);
    void AddHighlight(PlaceholderHandler handler);
    void RemoveHighlight(PlaceholderHandler handler);
    void AddMarker(EntryAddedHandler handler);
    void RemoveMarker(EntryAddedHandler handler);
    /// <summary>
    /// ProgressHandler4 is declared below and receives a single int value.
    /// </summary>
    void AddSection(ProgressHandler4 handler);
    void RemoveSection(ProgressHandler4 handler);
    void AddFootnote(LogHandler handler);
    void RemoveFootnote(LogHandler handler);
    void AddImage(IndexHandler2 handler);
    void RemoveImage(IndexHandler2 handler);
    void AddTable(RowHandler handler);
    void RemoveTable(RowHandler handler);
    void AddField(Stopper stopper);
    void RemoveField(Stopper stopper);
}

internal interface IPageSink
{
    void Accept(IPropertyBag bag);
    void Notify(IValueParser parser, int index);
}

/// <summary>
/// Carries a message together with its MessageLevel, unlike LogHandler2 and MessageHandler2, which
/// carry only the text.
/// </summary>
internal delegate void ProgressHandler3(string message, MessageLevel level);
internal delegate void VoidAction();

/// <summary>
/// Combines IProjectExplorer and IItemProvider with workbook lifetime methods. Each session-based
/// Create method has a Release method that takes the object it returned.
/// </summary>
internal interface IDocumentController : IProjectExplorer, IItemProvider
{
    void Open(IDocumentNode node);
    /// <summary>
    /// The returned workbook is the handle that UpdateNode, CloseNode, DropKeyspace and the
    /// Create...Range and Create...Binding methods expect.
    /// </summary>
    IWorkbook CreateNode(ExportOptions3 options, string name);
    void UpdateNode(IWorkbook workbook, ExportOptions3 options);
    void CloseNode(IWorkbook workbook);
    bool Exists(string name);
    IWorkbook FindNode(string name);
    void ApplyFormat(IWorkbook workbook, ExportOptions4 options, bool first, bool second);
    void ApplyStyle(IDocumentModel model, ExportOptions4 options);
    void DropKeyspace(IWorkbook workbook, string name, bool flag);
    /// <summary>
    /// The IScriptEditor returned here is the handle that MoveRange, SetRangeVisible and
    /// IPanelHost2.AttachEditor take.
    /// </summary>
    IScriptEditor CreateRange(IWorkbook workbook, ItemState state, bool flag);
    void MoveRange(IScriptEditor editor, ItemState state);
    void SetRangeVisible(IScriptEditor editor, bool visible);
    IGridRecord CreateCursor(IDocumentModel model, ClientOptions options);
    void SetCursorVisible(IGridRecord record, bool visible);
    FileItem CreateSelection(SessionNode session, ItemNode item);
    void ReleaseSelection(FileItem item);
    IGridRowRecord CreateLayer(SessionNode session, OptionSetRecord record);
    void ReleaseLayer(IGridRowRecord record);
    IContextItem CreateFilter(SessionNode session, ConnectionOptions options);
    void ReleaseFilter(IContextItem item);
    IQueryProvider CreateView(SessionNode session, ConfigurableNode node);
    void ReleaseView(IQueryProvider provider);
    /// <summary>
    /// The IEditorHost returned here is the handle that MoveBinding, SetBindingVisible and
    /// IPanelHostSink.AttachEditor take.
    /// </summary>
    IEditorHost CreateBinding(IWorkbook workbook, ConfigEntry entry, bool flag);
    void MoveBinding(IEditorHost host, ConfigEntry entry);
    void SetBindingVisible(IEditorHost host, bool visible);
    ItemList<IWorkbook> GetNodes();
    EditorState GetSearchOptions();
}

/// <summary>
/// Attaches to a workbook and to a script editor created by CreateRange. Unlike IPanelHostSink, it
/// can also replace its StateModel.
/// </summary>
internal interface IPanelHost2 : IViewBase
{
    void Attach(IWorkbook workbook);
    void AttachEditor(IScriptEditor editor);
    bool IsAttached();
    ObservableText GetTopEdge();
    ObservableText GetBottomEdge();
    ObservableText GetSideEdge();
    BooleanItem GetToggle();
    StateModel GetState();
    void SetState(StateModel state);
}

internal interface IDescriptorSource
{
    NodeDescriptor GetDescriptor();
}

internal delegate void ValueChangedHandler(int value);
internal delegate void TextChangedHandler(string text);

/// <summary>
/// Takes the IEditorHost created by CreateBinding. It exposes its StateModel only for reading.
/// </summary>
internal interface IPanelHostSink : IViewBase
{
    void Attach(IWorkbook workbook);
    void AttachEditor(IEditorHost host);
    bool IsAttached();
    ObservableText GetLeftEdge();
    ObservableText GetBottomEdge();
    ObservableText GetSideEdge();
    BooleanItem GetLeftBorder();
    BooleanItem GetRightBorder();
    ObservableText GetTopEdge();
    StateModel GetState();
}

internal delegate void ClosedHandler();
internal delegate void NameValueHandler(string name, string value);
internal delegate void FlagChangedHandler(string name, bool value);

/// <summary>
/// A view that holds a single message string along with its StateModel.
/// </summary>
internal interface IStatusHost : IViewBase
{
    void SetMessage(string message);
    string GetMessage();
    StateModel GetState();
}

internal delegate void RefreshHandler2();
internal delegate void MessageHandler2(string message);

/// <summary>
/// Buttons and separators are added as IPanelHost objects, while groups and menus are added as
/// handlers. All four kinds are read back through INodeSource getters.
/// </summary>
internal interface IToolbarModel
{
    void AddButton(IPanelHost button);
    void RemoveButton(IPanelHost button);
    void AddSeparator(IPanelHost separator);
    void RemoveSeparator(IPanelHost separator);
    INodeSource GetButtons();
    INodeSource GetSeparators();
    INodeSource GetMenus();
    INodeSource GetGroups();
    void AddGroup(ContextHandler3 handler);
    void RemoveGroup(ContextHandler3 handler);
    void AddMenu(ItemHandler2 handler);
    void RemoveMenu(ItemHandler2 handler);
}

internal delegate void ProgressHandler4(int value);

internal interface IRefreshable2
{
    void Refresh();
}

internal delegate void ErrorHandler(Exception exception);

/// <summary>
/// The base for every view interface here. Close subscribers are VoidAction delegates, registered
/// and removed with the same instance.
/// </summary>
internal interface IViewBase
{
    void Show();
    void Hide();
    void Close();
    bool IsVisible();
    IOptionsSet GetAcceptCommand();
    IOptionsSet GetCancelCommand();
    void AddListener(PulseHandler handler);
    void RemoveListener(PulseHandler handler);
    void AddCloseHandler(VoidAction action);
    void RemoveCloseHandler(VoidAction action);
}

/// <summary>
/// This is not System.IDisposable, so a using statement will not call this Dispose.
/// </summary>
internal interface IDisposable2
{
    void Dispose();
}

/// <summary>
/// Adds setters only to IEntityBase; any reading must come through the base interface.
/// </summary>
internal interface ISettingsStore : IEntityBase
{
    void SetValue(string value);
    void SetName(string name);
    void SetPath(string path);
    void SetKey(string key);
}

internal delegate void LogHandler2(string message);

/// <summary>
/// Public, unlike the other interfaces here. It describes the tree through explicit parent,
/// first-child and next/previous sibling links, alongside GetChildren and GetChildCount.
/// </summary>
public interface IDocumentNode
{
    void AddChild(IDocumentNode child);
    void RemoveChild(IDocumentNode child);
    void Expand();
    void Collapse();
    DropResult GetStyle(MenuItem item);
    TextKey GetRange();
    string GetName();
    string GetSummary();
    string GetKind();
    string GetAttribute(string name);
    ItemList2 GetFormat();
    MenuItem GetOwner();
    string GetDisplayText();
    string GetLabel();
    /// <summary>
    /// global:: makes the name resolve from the root namespace, so a like-named Image or Color type
    /// in scope cannot shadow System.Drawing.
    /// </summary>
    global::System.Drawing.Image GetIcon();
    /// <summary>
    /// The return type is nullable, so callers must handle a node that returns no color.
    /// </summary>
    global::System.Nullable<global::System.Drawing.Color> GetColor();
    bool IsEnabled();
    void SetEnabled(bool enabled);
    int GetDepth();
    bool IsLeaf();
    bool IsSelected();
    int GetChildCount();
    global::System.Collections.Generic.IEnumerable<IDocumentNode> GetChildren();
    IDocumentNode GetParent();
    void SetParent(IDocumentNode parent);
    IDocumentNode GetNext();
    void SetNext(IDocumentNode next);
    IDocumentNode GetPrevious();
    void SetPrevious(IDocumentNode previous);
    IDocumentNode GetFirstChild();
    void SetFirstChild(IDocumentNode child);
}

internal interface IFilterRule
{
    /// <summary>
    /// Matches tests a TextPair against a model, and Apply returns a TextPair for that model.
    /// </summary>
    bool Matches(IDocumentModel model, TextPair pair);
    TextPair Apply(IDocumentModel model, TextPair pair);
}

/// <summary>
/// T0 is covariant and T1 contravariant. A converter that returns a derived node type can therefore
/// be used where a base node result is expected, and a converter that accepts any TextKey can be
/// used where a more specific key type is passed.
/// </summary>
internal delegate T0 INodeConverter<out T0, in T1>(T1 key) where T0 : class, IDocumentNode where T1 : TextKey;

/// <summary>
/// Receives its nodes as an array in one call, rather than one node at a time.
/// </summary>
internal interface IBatchNodeOperation
{
    void Process(IDocumentNode[] nodes);
}
