/// <summary>
/// Declares the contracts that connect this program's views, editors, data sources and settings
/// readers, with no behaviour of its own: it holds only interfaces, delegate signatures and three
/// enums. Many interfaces expose paired Add/Remove methods that take a delegate type declared here,
/// and these serve as the subscription points between components. Others hand out binding objects
/// such as ObservableText, BooleanItem, StateModel and IOptionsSet, or the IStringListStore and
/// INodeSource interfaces declared here. Several interfaces inherit from IViewBase, IViewItem,
/// IEntityBase, IPanelHost or IObservableSource, so an implementer must also supply every inherited
/// member. No call order or shared state is enforced at this level; any such rule belongs to the
/// implementing classes.
/// </summary>
internal interface IDataProvider {
/// <summary>
/// Unlike most subscription pairs in this file, the change-listener pair takes a ChangeArgs value
/// rather than a delegate type.
/// </summary>
IStringListStore GetNameStore();INumericBinding GetSource();ControlBinding GetReader();ControlBinding GetWriter();INumericBinding GetTarget();IStringListStore GetNameStore2();void AddChangeListener(ChangeArgs p0);
void RemoveChangeListener(ChangeArgs p0);}
internal interface IRowExporter {
/// <summary>
/// Both methods share one parameter list, so the same record, options, flag and callback can be
/// passed to either.
/// </summary>
void ApplyRecord(IGridRecord p0,DisplayOptions p1,bool p2,ColumnDialogCallback p3);void RevertRecord(IGridRecord p0,DisplayOptions p1,bool p2,ColumnDialogCallback p3);}
internal delegate void MessageHandler4(string p0);
/// <summary>
/// Because this inherits IObservableSource, every value store also carries the title, enabled,
/// visible and locked members. Its callbacks are typed to T0, so a QueryCallback&lt;T0&gt; must
/// match the stored type exactly.
/// </summary>
internal interface IValueStore<T0> : IObservableSource {
void ClearValue();T0 Current();void Assign(T0 p0);void Subscribe(QueryCallback<T0> p0);void Unsubscribe(QueryCallback<T0> p0);}
internal interface IReportSource2 : IViewBase {
void Open(string p0);ObservableText GetHeader();ObservableText GetFooter();void AddFilter(ModelHandler p0);
void RemoveFilter(ModelHandler p0);}
internal delegate void CompletionHandler();
internal delegate void CancelHandler();
internal interface IEntityBase {
void Activate();void Deactivate();INodeSource GetPrimaryView();INodeSource GetSecondaryView();void AddReport(ConfirmResultHandler p0);void RemoveReport(ConfirmResultHandler p0);}
/// <summary>
/// IObservableSource is already reached through IValueStore&lt;string&gt;. Listing it again adds no
/// members. An implementer must satisfy ControlBinding as well as the string value store, plus
/// LoadItems for filling the list.
/// </summary>
internal interface IStringListStore : ControlBinding, IValueStore<string>, IObservableSource {
void LoadItems(System.Collections.Generic.IEnumerable<string> p0);}
internal interface IOptionsSet {
/// <summary>
/// Exposes four Add/Remove pairs (sort orders, changed handlers, columns, annotations). Each Remove
/// takes the same type as its Add, so a caller must keep the instance it registered in order to
/// unregister it.
/// </summary>
void Clear();string GetTitle();void SetTitle(string p0);bool IsEnabled();void SetEnabled(bool p0);bool IsVisible();void SetVisible(bool p0);void Refresh(
);void AddSortOrder(SortOrder p0);void RemoveSortOrder(SortOrder p0);void AddChangedHandler(BoolHandler p0);void RemoveChangedHandler(BoolHandler p0);void AddColumn(BoolNotifier p0);void RemoveColumn(BoolNotifier p0);void AddAnnotation(Annotation p0);void RemoveAnnotation(Annotation p0);}
internal interface IBatchProcessor : IViewItem {
void Select(IGridRowRecord p0);void SelectSheet(IGridRowRecord p0,IDocumentModel p1);StateModel GetPrimaryCell();StateModel GetSecondaryCell();StateModel GetDefaultCell();
ObservableText GetTitleItem();string GetKey();int GetIndex();
}
internal delegate void ProgressHandler5();
internal delegate void LogHandler3(string p0);
/// <summary>
/// The sequence comes back through an out parameter rather than a return value, so every handler
/// must assign p0 on every path before returning, or the compiler rejects it.
/// </summary>
internal delegate void EnumerateHandler(out System.Collections.Generic.IEnumerable<string> p0);
internal interface IConfigSection {
/// <summary>
/// Tags are exposed as IReadOnlyList&lt;string&gt;, so a caller holding only this interface's view
/// of the list has no mutating methods. Changes go through SetTags.
/// </summary>
System.Collections.Generic.IReadOnlyList<string> GetTags();void SetTags(System.Collections.Generic.IReadOnlyList<string> p0);int GetCount();void SetCount(int p0);
bool IsReady();void SetReady(bool p0);string GetPath();void SetPath(string p0);string GetName();void SetName(string p0);bool IsLocked();
void SetLocked(bool p0);ExportOptions2 GetOptions();void SetOptions(ExportOptions2 p0);}
internal delegate void RowHandler2(BatchProcessor p0);
internal delegate void ItemHandler3(Token p0);
internal interface IFileSource : IViewBase {
/// <summary>
/// Insert and Remove share one parameter shape (record, flag, CanRunHandler), mirroring
/// IRowExporter's paired methods.
/// </summary>
void Insert(IGridRecord p0,bool p1,CanRunHandler p2);void Remove(IGridRecord p0,bool p1,CanRunHandler p2);
bool IsDirty();bool IsNew();IOptionsSet GetPrimaryOptions();IOptionsSet GetSecondaryOptions();ObservableText GetCaption();ValueSource GetError();
BooleanItem GetFirstColumn();BooleanItem GetSecondColumn();BooleanItem GetThirdColumn();
}
internal delegate void SaveHandler();
internal interface IQueryService {
/// <summary>
/// Three lookups over string keys: FindMatches returns a sequence for one key, while FindMatch and
/// HasMatch take two keys and return a single result or a yes/no answer.
/// </summary>
System.Collections.Generic.IEnumerable<ClientOptions> FindMatches(string p0);ClientOptions FindMatch(string p0,string p1);bool HasMatch(string p0,
string p1);}
internal interface IErrorReporter2 {
/// <summary>
/// Returns a Task, so callers must await it (or observe the task) for reporting failures to
/// surface.
/// </summary>
System.Threading.Tasks.Task ReportErrorAsync(System.Exception p0,string p1,string p2);}
internal delegate void NoticeHandler(string p0);
internal interface ITextOptions : IViewBase {
string GetTitle();string GetDescription();int GetWidth();int GetHeight2();bool IsBorderVisible();bool IsEditable();IOptionsSet GetLeftOptions();
IOptionsSet GetRightOptions();}
internal interface IFileSink : IViewBase {
void Attach(IWorkbook p0);void AttachModel(IDocumentModel p0);
bool IsDirty();ObservableText GetStatusText();BooleanItem GetPrimaryColumn();SingleValueBase GetRange();BooleanItem GetSecondaryColumn();System.Collections.Generic.IEnumerable<NamedCount> GetAllTags();void SetAllTags(System.Collections.Generic.IEnumerable<NamedCount> p0);
BooleanItem GetFourthColumn();BooleanItem GetFifthColumn();StateModel GetCell();}
internal delegate void TableHandler(System.Data.DataTable p0);
internal interface INameProvider {
string GetCode();}
/// <summary>
/// SaveRows&lt;T&gt; requires T to implement IPageSink and have a public parameterless constructor,
/// which lets an implementation create T instances itself with new T().
/// </summary>
internal interface IValueParser {
void SaveRow(IPageSink p0,string p1,bool p2);void SaveRows<T>(System.Collections.Generic.IList<T> p0,string p1) where T : IPageSink, new();void SaveNames(System.Collections.Generic.
IList<string> p0,string p1);bool TryGetString(string p0,ref string p1,bool p2);string GetText(string p0,string p1,bool p2);
/// <summary>
/// GetInt has two overloads: one takes a default (p1) and one takes only the key, which leaves its
/// missing-key behaviour to the implementation.
/// </summary>
string GetString(string p0,bool p1);bool TryGetInt(string p0,ref int p1);int GetInt(string p0,int p1);int GetInt(string p0);
uint GetUInt(string p0,uint p1);long GetLong(string p0,long p1);bool TryGetDouble(string p0,ref double p1);
bool GetFlag(string p0);bool TryGetFlag(string p0,ref bool p1);bool GetFlag(string p0,bool p1);System.Drawing.Color GetColor(string p0,System.Drawing.Color p1);
bool TryGetDate(string p0,ref System.DateTime p1);System.DateTime GetDate(string p0,System.DateTime p1);System.DateTime GetDateOr(string p0,
System.DateTime p1);System.DateTime GetDate(string p0);System.TimeSpan GetTimeSpan(string p0,System.TimeSpan p1);int GetEnumValue(string p0,System.Type p1);
/// <summary>
/// TEnum has no constraint, so the compiler accepts any type argument here, not only enums.
/// </summary>
TEnum GetEnumValue<TEnum>(string p0,TEnum p1);TEnum GetEnumValue<TEnum>(string p0);decimal GetDecimal(string p0);short GetShort(string p0,short p1);System.Guid GetGuid(string p0);
byte GetByte(string p0,byte p1);}
internal delegate void ResetHandler2();
internal delegate void TextHandler2(string p0);
internal delegate void IndexHandler2(int p0);
internal delegate void StartHandler2();
internal interface IViewItem {
/// <summary>
/// GetAccentColor returns Nullable&lt;Color&gt;, so "no accent" is a representable result distinct
/// from any colour value.
/// </summary>
void Reset();bool IsActive();void Validate();LinkDefinition GetTheme();string GetTitle();string GetSubtitle();
System.Nullable<System.Drawing.Color> GetAccentColor();DocumentSource GetRowBase();bool IsReadOnly();void AddFormat(FormatRule p0);void RemoveFormat(FormatRule p0);
/// <summary>
/// Change notifications use ViewChangeHandler, while both the view-handler and view-closed pairs
/// use ViewHandler. A method group fits either, but a variable of one delegate type cannot be
/// passed where the other is expected.
/// </summary>
void AddViewChanged(ViewChangeHandler p0);void RemoveViewChanged(ViewChangeHandler p0);void AddViewHandler(ViewHandler p0);void RemoveViewHandler(ViewHandler p0);void AddViewClosed(ViewHandler p0);void RemoveViewClosed(ViewHandler p0);
}
internal interface IFormEditor : IEntityBase {
void SetHeader(string p0);void SetFooter(string p0);void SetSize(int p0,int p1);void SetCompact(bool p0);
INodeSource GetPrimaryPage();INodeSource GetSecondaryPage();}
internal interface IListEditor : IEntityBase {
void SetCaption(string p0);INodeSource GetPage();ControlBinding GetCursor();}
internal delegate void CloseHandler3();
/// <summary>
/// Identical to IStringSetting apart from the priority get/set pair. TryValidate takes its string
/// by ref, so an implementation can replace the caller's value as well as report success.
/// </summary>
internal interface IStringStore {
string GetValue();void SetValue(string p0);string GetDisplayName();void SetDisplayName(string p0);
string GetDescription();void SetDescription(string p0);int GetPriority();void SetPriority(int p0);
bool TryValidate(ref string p0);}
internal delegate void RowsHandler(System.Collections.Generic.IEnumerable<System.Data.DataRow> p0);
internal interface IFilterSource : IViewBase {
/// <summary>
/// Unlike IFileSource, Insert and Remove here return bool and take an IDocumentModel rather than an
/// IGridRecord.
/// </summary>
bool Insert(IDocumentModel p0,bool p1);bool Remove(IDocumentModel p0,
bool p1);bool IsDirty();bool IsValid();ObservableText GetMessageText();ObservableText GetLabelText();
System.Collections.Generic.IEnumerable<string> GetNames();}
internal interface IArrayBinder {
/// <summary>
/// Items are exchanged as string arrays and options as CqlType arrays, while LoadItems takes a
/// List&lt;object&gt;. The input and output shapes differ.
/// </summary>
void LoadItems(System.Collections.Generic.List<object> p0);void Close();void Open();string[] GetItems();void SetItems(string[] p0);
CqlType[] GetOptionsArray();void SetOptionsArray(CqlType[] p0);}
internal delegate void ExportHandler(DisplayOptions p0);
internal interface IRecordSink {
void Add(IGridRecord p0);void AddTo(IGridRecord p0,ISessionContext p1);}
internal delegate void AgeChangeHandler(FilterRule p0);
/// <summary>
/// The bool is passed by ref, so a handler can change it and the caller sees the new value. In a
/// multicast chain each handler receives the value left by the one before.
/// </summary>
internal delegate void VisitHandler(INodeSource p0,ref bool p1);
internal delegate void ShutdownHandler2();
internal interface IDatabaseSource {
void Disconnect();System.Collections.Generic.IEnumerable<string> GetTableNames();System.Collections.Generic.IEnumerable<string> GetViewNames();void Connect();
/// <summary>
/// GetConnection returns System.Data.SqlClient.SqlConnection, which ties every implementer to that
/// specific ADO.NET provider type.
/// </summary>
System.Data.SqlClient.SqlConnection GetConnection();ObservableText GetServerName();BooleanItem GetPrimaryKey();BooleanItem GetForeignKey();ObservableText GetStatus();ObservableText GetVersion();SingleValueBase GetRange();ObservableText GetSchemaName();void AddNote(StartHandler p0);
void RemoveNote(StartHandler p0);void AddTickHandler(TickHandler2 p0);void RemoveTickHandler(TickHandler2 p0);}
internal delegate void WarningHandler2(string p0);
/// <summary>
/// The constraint limits T0 to IEntity implementations. Save takes the entity plus one string.
/// </summary>
internal interface
IItemRepository<T0> where T0 : IEntity {
T0 Find(string p0);T0 Create();void Save(T0 p0,string p1);
}
internal delegate void FlagHandler2(string p0,bool p1);
internal interface IIdentityInfo {
string GetIdentifier();string GetLocation();string GetOwner();bool IsTrusted();
}
internal interface IDisplayInfo : IViewBase {
void Rename(string p0);string GetTitle();string GetFooterText();
string GetHeaderText();string GetTooltip();}
internal interface ISheetEditor : IPanelHost {
/// <summary>
/// Setters take plain string and list values, while the getters below return live bindings
/// (IStringListStore, CheckBinding, INumericBinding) for each named region.
/// </summary>
void ShowSection(ImportSection p0);void ClearFilters();void SetFlag(string p0,
bool p1);void SetTitle3(string p0);void SetRows(System.Collections.Generic.List<System.Collections.Generic.List<string>> p0);void SetColumns(System.Collections.
Generic.List<PackageManifest> p0);void SetRange(string p0,string p1,string p2);void SetNames(System.Collections.Generic.IEnumerable<string> p0);
INodeSource GetHeaderPage();INodeSource GetFooterPage();INodeSource GetSidePage();INodeSource GetBodyPage();ExportFormat2 GetLayout();void SetLayout(ExportFormat2 p0);
ControlBinding GetFirstReader();IStringListStore GetLeftNames();IStringListStore GetRightNames();IStringListStore GetTopNames();INumericBinding GetPrimarySource();
CheckBinding GetFirstColumnDef();ControlBinding GetSecondReader();IStringListStore GetBottomNames();IStringListStore GetSideNames();INumericBinding GetSecondarySource();
CheckBinding GetSecondColumnDef();ControlBinding GetThirdReader();IStringListStore GetThirdNames();INodeSource GetDetailPage();IStringListStore GetExtraNames();
/// <summary>
/// Validators use the Flush type and formatters use ReplaceHandler, and each is registered and
/// removed through its own pair.
/// </summary>
CheckBinding GetThirdColumnDef();void AddValidator(Flush p0);void RemoveValidator(Flush p0);void AddFormatter(ReplaceHandler p0);void RemoveFormatter(ReplaceHandler p0);}
internal delegate void ConfigHandler(SessionContext p0);
internal delegate void KeyHandler(IDocumentNode p0);
internal delegate void TickHandler2();
internal interface IKeyedLookup {
PromptResult Ask(string p0);bool Confirm(string p0);}
internal interface ITextParser {
/// <summary>
/// Both parse methods use out parameters, so implementations must assign them even when returning
/// false. Callers should read them only after a true result.
/// </summary>
void Begin();void Commit();bool
TryParseRange(string p0,out int p1,out int p2);void Rollback();bool TryParseName(string p0,out string p1);}
/// <summary>
/// ViewHandler and ViewChangeHandler have the same signature, but they are distinct delegate types
/// and do not convert to each other.
/// </summary>
internal delegate void ViewHandler(IViewItem p0);
internal delegate void ViewChangeHandler(IViewItem p0);
internal interface IDocumentView : IViewItem {
void Bind(IDocumentNode p0);void SetLabel(string p0);void SetHint(string p0);void SetPair(string p0,
string p1);IOptionsSet GetFirstOptions();IOptionsSet GetSecondOptions();IOptionsSet GetThirdOptions();IOptionsSet GetFourthOptions();BooleanItem GetFirstColumn();BooleanItem GetSecondColumn();
Report GetReport();IDatabaseSource GetDatabase();Catalog GetCatalog();System.Collections.Generic.IEnumerable<string> GetFirstNames();System.Collections.Generic.
IEnumerable<string> GetSecondNames();System.Collections.Generic.IEnumerable<string> GetFourthNames();BooleanItem GetThirdColumn();SingleValueBase GetFirstRange();SingleValueBase GetSecondRange();
BooleanItem GetFourthColumn();string GetSummary();void AddRefreshHandler(RefreshHandler3 p0);void RemoveRefreshHandler(RefreshHandler3 p0);void AddSelector(ActionHandler2 p0);
void RemoveSelector(ActionHandler2 p0);void AddBinder(Binder p0);void RemoveBinder(Binder p0);void AddHeader(EntriesHandler p0);void RemoveHeader(EntriesHandler p0);}
internal interface IDataTableEditor {
void AddGrid(IRowFilter p0);void AddLookup(IRowCopier p0);
void ClearRows();void LoadTable(System.Data.DataTable p0);void LoadRows(System.Collections.Generic.IEnumerable<System.Data.DataRow> p0);
/// <summary>
/// ContainsRow takes a bool alongside the row. Append, Update and Delete each accept any
/// IEnumerable&lt;DataRow&gt;.
/// </summary>
bool ContainsRow(System.Data.DataRow p0,bool p1);void AppendRows(System.Collections.Generic.IEnumerable<System.Data.DataRow> p0);void UpdateRows(System.Collections.Generic.IEnumerable<System.Data.DataRow> p0);
void DeleteRows(System.Collections.Generic.IEnumerable<System.Data.DataRow> p0);IOptionsSet GetColumnOptions();IOptionsSet GetRowOptions();IOptionsSet GetCellOptions();System.Data.DataTable GetTable();
/// <summary>
/// Autosave is exposed as a get/set pair next to HasChanges. Progress, completion and table-loaded
/// notifications each have their own Add/Remove pair.
/// </summary>
bool HasChanges();void SetAutoSave(bool p0);bool IsAutoSave();void AddProgressHandler(ProgressHandler5 p0);void RemoveProgressHandler(ProgressHandler5 p0);void AddCompletionHandler(CompletionHandler p0);
void RemoveCompletionHandler(CompletionHandler p0);void AddTableHandler(TableHandler p0);void RemoveTableHandler(TableHandler p0);}
internal delegate void RecordsHandler(IDocumentNode[] p0);
internal delegate void ScopeHandler(MenuItem p0);
internal delegate void ObserverHandler(IObservableSource p0);
internal delegate void NodeHandler(ThemeOption p0);
internal interface IPipeline : IViewBase {
/// <summary>
/// Execute takes a name, a model, a sequence of strings and a final string. Map links a single
/// IGridRecord to a string.
/// </summary>
void Execute(string p0,IDocumentModel p1,System.Collections.Generic.IEnumerable<string> p2,string p3);void Map(IGridRecord p0,string p1);System.Collections.Generic.IEnumerable<string> GetColumnNames();
bool IsDirty();ObservableText GetStatusText();ValueSource GetFailure();ObservableText GetMessageText();ObservableText GetTitleText();BooleanItem GetInputColumn();
BooleanItem GetOutputColumn();BooleanItem GetKeyColumn();BooleanItem GetValueColumn();StateModel GetDefaultCell();void AddAgeChangeHandler(AgeChangeHandler p0);
void RemoveAgeChangeHandler(AgeChangeHandler p0);}
internal delegate void RefreshHandler3();
internal delegate void NameHandler(string p0);
internal delegate void BoolHandler(bool p0);
internal delegate void ContextHandler(MenuItem p0);
internal interface IContextProvider {
IDocumentModel GetModel();}
internal delegate void TitleHandler(string p0);
internal interface IListView : IViewItem {
LegendEntry[] GetFields();void AddField(LegendEntry p0);
/// <summary>
/// Fields are added and removed one LegendEntry at a time, while GetFields returns an array.
/// </summary>
void RemoveField(LegendEntry p0);IOptionsSet GetFieldOptions();IOptionsSet GetNameOptions();IOptionsSet GetRangeOptions();IOptionsSet GetFormatOptions();IOptionsSet GetStyleOptions();ObservableText GetFieldText();
ObservableText GetFieldLabel();ObservableText GetFieldCaption();BooleanItem GetFieldColumn();BooleanItem GetFieldKey();IOptionsSet GetFieldSettings();string GetFieldName();bool IsFieldRequired();void AddNameHandler(NameHandler p0);void RemoveNameHandler(NameHandler p0);
void AddSorter(VoidAction2 p0);void RemoveSorter(VoidAction2 p0);}
internal interface IBlockStore {
void AddValidation(IProjectExplorer p0);void Link(IDocumentNode p0,ChangeKind p1);void AddScope(MenuItem p0);void Close();void AddRange(IDocumentNode[] p0);
/// <summary>
/// MarkRecord takes a record and a bool. AddRange accepts an array, and GetRecords returns a lazy
/// sequence.
/// </summary>
System.Collections.Generic.IEnumerable<IDocumentNode> GetRecords();IDocumentNode GetFirstRecord();void MarkRecord(IDocumentNode p0,bool p1);void AddObserver(DataChangedHandler p0);void RemoveObserver(DataChangedHandler p0);void AddScopeHandler(ScopeHandler p0);
void RemoveScopeHandler(ScopeHandler p0);}
internal delegate void DetailHandler(string p0);
internal delegate void LabelHandler(string p0);
internal delegate void ReportHandler(SearchCriteria p0);
/// <summary>
/// Values are explicit, so None is 0, which is also default(CompressionKind). A field of this type
/// that is never assigned reads as None.
/// </summary>
internal enum CompressionKind : int
{
    None=0,
    Snappy=1,
    LZ4=2,
}
internal interface IContextItem : IDocumentNode, IContextProvider {
ConnectionOptions GetItem();}
/// <summary>
/// default(ExportSection) is FileType1 (0). The five values run 0 to 4 in declaration order.
/// </summary>
internal enum ExportSection : int
{
    FileType1=0,
    FileOptions2=1,
    FileColumns3=2,
    ImportOptions4=3,
    Log5=4,
}
/// <summary>
/// Each "On" variant (RunQueryOn, GetWorksheetOn, GetRangeRefOn) takes an existing object of the
/// returned type as an extra first argument, next to the plain variant.
/// </summary>
internal interface IWorkbook : ChoiceValue, IDocumentNode, DocumentSource {
void SetBook(ExportOptions3 p0);IDocumentModel RunQuery(ExportOptions4 p0);IDocumentModel RunQueryOn(IDocumentModel p0,ExportOptions4 p1);
void SetSheetName(string p0);IScriptEditor GetWorksheet(ItemState p0);IScriptEditor GetWorksheetOn(IScriptEditor p0,ItemState p1);void RemoveWorksheet(IScriptEditor p0);ItemState GetTableName(string p0);
IEditorHost GetRangeRef(ConfigEntry p0);IEditorHost GetRangeRefOn(IEditorHost p0,ConfigEntry p1);void RemoveRange(IEditorHost p0);ConfigEntry GetColumnRef(string p0);
void DeleteColumn(string p0);ExportOptions3 GetBook();ItemList<IDocumentModel> GetModels();ItemList<IScriptEditor> GetWorksheets();ItemList<IEditorHost> GetRanges();
ConnectionSettings GetSchema();void
SetSchema(ConnectionSettings p0);bool IsSaved();}
internal interface IPageEditor : IEntityBase {
CheckBinding GetFirstColumnDef();CheckBinding GetSecondColumnDef();IStringListStore GetFirstNames();CheckBinding GetThirdColumnDef();
IStringListStore GetSecondNames();IStringListStore GetThirdNames();CheckBinding GetFourthColumnDef();bool IsPaged();void SetPaged(bool p0);
}
internal delegate void DoneHandler();
internal interface IWorkbookLoader {
void Load(IWorkbook p0,IDocumentModel p1);}
/// <summary>
/// Base contract for IValueStore, IStringListStore and INodeSource. Every one of them carries these
/// title, enabled, visible and locked accessors, plus the observer pair.
/// </summary>
internal interface IObservableSource {
void Apply();string GetTitle();void SetTitle(string p0);bool
IsEnabled();void SetEnabled(bool p0);bool IsVisible();void SetVisible(bool p0);bool IsLocked();void SetLocked(bool p0);
void AddObserver(ObserverHandler p0);void RemoveObserver(ObserverHandler p0);}
/// <summary>
/// Takes a string and a bool, matching the argument order of FlagHandler2.
/// </summary>
internal delegate void ValueChangeHandler(string p0,bool p1);
internal delegate void PingHandler();
internal interface IRecordView : IViewItem {
void Bind(FileItem p0);void BindTo(FileItem p0,IDocumentModel p1);StateModel GetPrimaryCell();StateModel GetDefaultCell();StateModel GetHeaderCell();StateModel GetFooterCell();StateModel GetSummaryCell();
ObservableText GetCaption();ObservableText GetTitleItem();Tree GetTree();void SetTree(Tree p0);bool IsDirty();System.Collections.Generic.IEnumerable<TextPair> GetSegments();
System.Collections.Generic.IEnumerable<string> GetNames();System.Collections.Generic.ICollection<string> GetNameSet();string GetCode();void
SetCode(string p0);string GetKey();int GetIndex();void AddStat(Notifier p0);
void RemoveStat(Notifier p0);void AddResolver(Resolver p0);void RemoveResolver(Resolver p0);void AddStyle(DispatchHandler p0);void RemoveStyle(DispatchHandler p0);
void AddFont(Font2 p0);void RemoveFont(Font2 p0);void AddTooltip(ItemDelegate p0);
void RemoveTooltip(ItemDelegate p0);void AddLabelHandler(LabelHandler p0);void RemoveLabelHandler(LabelHandler p0);}
/// <summary>
/// Explicit values make Json (0) the default(ExportFormat).
/// </summary>
internal enum ExportFormat : int
{
    Json=0,
    Csv=1,
    Excel=2,
}
/// <summary>
/// Same as IStringStore without the priority members, so one class can implement both with shared
/// methods.
/// </summary>
internal interface IStringSetting {
string GetValue();void SetValue(string p0);string GetDisplayName();void SetDisplayName(string p0);
string GetDescription();void SetDescription(string p0);bool TryValidate(ref string p0);}
internal interface IItemSink {
void Accept(IDocumentNode p0,MenuItem p1);}
internal delegate void ObjectHandler(object p0);
internal interface IInitializable {
void Initialize();}
/// <summary>
/// Two ints, with no named meaning at this level, so argument order is the only contract.
/// </summary>
internal delegate void PairHandler(int p0,int p1);
internal delegate void ConfirmHandler(Dialog p0);
internal interface IFieldGroup : IPanelHost {
/// <summary>
/// SetColumnWidth addresses a column by its string name and gives the width as an int.
/// </summary>
void SetColumnWidth(string p0,int p1);INodeSource GetHeaderPage();
INodeSource GetBodyPage();INodeSource GetFooterPage();ControlBinding GetCursor();}
/// <summary>
/// Adds Execute, a path get/set pair and visitor/subscriber registration on top of
/// IObservableSource. Visitors use VisitHandler, so they receive a ref bool they can change.
/// </summary>
internal interface INodeSource : IObservableSource {
void Execute();string GetPath();void SetPath(string p0);void AddVisitor(VisitHandler p0);
void RemoveVisitor(VisitHandler p0);void AddSubscriber(ItemNotifier p0);void RemoveSubscriber(ItemNotifier p0);}
