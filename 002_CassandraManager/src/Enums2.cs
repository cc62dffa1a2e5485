/// <summary>
/// What happened to a document node. The aliases are the same four changes under the names that
/// some raisers and listeners use.
/// </summary>
internal enum ChangeKind : int
{
    Added,
    Removed,
    Modified,
    Renamed,
    // ConnectionBase's names for the two changes that leave the saved document as it is.
    Selected = Modified,
    Expanded = Renamed,
    Changed = Modified,
    Reloaded = Modified,
    UpLayer = Added,
    RowChange = Removed,
    UpLayered = Renamed,
    DownLayer = Modified,
}

/// <summary>
/// What changed in a node list or model.
/// </summary>
internal enum ChangeKind2 : int
{
    Added,
    Removed,
    Changed,
    Renamed,
    Moved,
    Loaded,
    Saved,
    Cleared,
    // The same eight kinds under the names SelectionManager, ModelBinder and BlockFieldsSource use.
    Reset = Cleared,
    Replaced = Changed,
    RecordsChanged = Loaded,
    Selected = Moved,
    Swapped = Added,
    Updated = Changed,
    Deleted = Renamed,
    Inserted = Removed,
    Collapsed = Saved,
    All = Cleared,
    FormatOnly = Loaded,
}

/// <summary>
/// How dates are shown: in UTC, local time, or local time without daylight saving.
/// </summary>
internal enum TimeZoneKind : int
{
    Utc,
    Local,
    LocalIgnoreDst,
}

internal enum ModeNew : int
{
    Append,
    Overwrite,
    Text,
    Table,
    Editor,
}

internal enum ModeOld : int
{
    Append,
    Overwrite,
    Data,
    Script,
}

internal enum ExportFormat2 : int
{
    Csv,
    Excel,
    Json,
}

internal enum Tree : int
{
    Design,
    Script,
    // ItemPresenter's names for the same two pages.
    DefaultPoint2Table = Design,
    Point2Point = Script,
}

// The table editor's CQL tab is Cql to the editor and Script to its presenter.
internal enum TableViewMode : int
{
    Data,
    Columns,
    Indexes,
    Triggers,
    Properties,
    Script,
    Cql = Script,
}

internal enum TabSelection : int
{
    None,
    General,
    Design,
    Page,
    Preferences = General,
    TableEditor = Design,
    CqlEditor = Page,
    DataView = None,
}

// The table editor's tabs under the presenter's names and the form's: its columns are the
// form's projects, indexes its labels, triggers its members, the script its source page.
internal enum TabKind : int
{
    Data,
    Columns,
    Indexes,
    Triggers,
    Properties,
    Script,
    Labels = Indexes,
    Members = Triggers,
    Projects = Columns,
    Source = Script,
}

internal enum PanelKind : int
{
    List,
    Parameters,
    Progress,
    // The keyspace copy stages (RequestKind) name the panels that show them.
    Internal = List,
    External = Parameters,
    Earlier = Progress,
}

internal enum ModelMode : int
{
    DefaultPoint2Table,
    Point2Point,
    // TreeEditorForm's names for the same two pages: the design page and the script page.
    ConnectionFilter = DefaultPoint2Table,
    RichTextBoxSql = Point2Point,
}

public enum DisplayMode : int
{
    None,
    Inherit,
    Compact,
    Expanded,
    SUCCESS,
    WARNING,
    FAILURE,
}

internal enum StatusCode : int
{
    None,
    Pending,
    Running,
    Completed,
    Failed,
    Cancelled,
    Skipped,
}

internal enum Report : int
{
    None,
    Pending,
    Running,
    Completed,
    Failed,
    Cancelled,
    Skipped,
}

internal enum SortDirection : int
{
    none,
    ascii,
    bigint,
    blob,
    boolean,
    count,
    DateTimeOffset,
    ts_id,
    // ProjectState's name for the order its version 1 data implies; an alias, so ToText knows it.
    Descending = ascii,
}

internal enum PageKind : int
{
    none,
    ascii,
    bigint,
    blob,
}

internal enum SessionState : int
{
    Wait,
    Active,
    // ModelViewBinder's names for the CQL dump's states: a run shows its progress, idle the options.
    Connected = Active,
    Disconnected = Wait,
}

internal enum RequestKind : int
{
    interna,
    externa,
    tidigare,
}

internal enum PromptResult : int
{
    Yes,
    No,
    Cancel,
    // FormFieldReader's name for the third answer.
    OK = Cancel,
}

internal enum DialogChoice : int
{
    Yes,
    No,
    Cancel,
    // FormFieldReader's name for the third answer.
    OK = Cancel,
}

/// <summary>
/// Passed as a background worker's progress value; start and end lines use 3.
/// </summary>
internal enum MessageLevel : int
{
    Msg = 0,
    Request = 1,
    Error = 3,
}

// A keyspace's replication kind under the loader's names (SchemaLoader2), a new keyspace's
// (ExportOptions4), the dialog's (ExportOptionsPresenter: Primary and Secondary are the two it
// edits) and the script builder's (SqlReportBuilder: a factor, per-data-centre counts, none).
internal enum ItemKind : int
{
    None,
    Simple,
    NetworkTopology,
    Local,
    Everywhere,
    Custom,
    Standard = Simple,
    Primary = Simple,
    Secondary = NetworkTopology,
    Third = Local,
    Fourth = Everywhere,
    Fifth = Custom,
    Constrained = Simple,
    Multiple = NetworkTopology,
    ValuesInList = Everywhere,
}

// Two kinds under several callers' names: contact points (hosts) and a cloud bundle.
internal enum ConnectionKind : int
{
    ContactPoints,
    CloudBundle,
    Cloud = CloudBundle,
    SecureCloudBundle = CloudBundle,
    Direct = ContactPoints,
    Hosts = ContactPoints,
    Ssh = CloudBundle,
}

internal enum ViewMode : int
{
    Grid,
    Lines,
}

internal enum ThemeKind : int
{
    Default,
    Office2016Black,
    Blue,
    Caramel,
    MoneyTwins,
    Dark,
    Black,
}

internal enum SettingMode : int
{
    Disabled,
    Enabled,
    Automatic,
    Manual,
    Sorted,
}

internal enum SelectionKind : int
{
    Mode,
}

internal enum OutputFormat : int
{
    Csv,
    Excel,
    Json,
    Xml,
}

internal enum OutcomeKind : int
{
    Located,
    Completed,
    Failed,
}

internal enum EditorMode : int
{
    Local,
    FtpServer,
    AwsS3,
    AzureBlob,
}

internal enum CollectionKind : int
{
    None,
    List,
    Set,
    Map,
    Tuple,
    Key,
    Value,
    Input,
    Output,
}

internal enum BlockPosition : int
{
    Create,
    Alter,
    Added,
    Removed,
}

internal enum BlockKind : int
{
    Table,
    Function,
    Aggregate,
    Range,
    Session,
    Worksheet,
}

internal enum BatchStage : int
{
    Tables,
    Target,
    Options,
    Running,
}

/// <summary>
/// The export form's pages, one per BatchStage in the same order.
/// </summary>
internal enum PageIndex : int
{
    Import,
    Export,
    ToCsv,
    Task,
}

/// <summary>
/// JSON output modes of exported documents; Default is the first mode.
/// </summary>
internal enum ExcelFormat : int
{
    Tree,
    Schema,
    Table,
    Indexes,
    Default = Tree,
}

/// <summary>
/// Licence feature bits; each named feature is one of the ten bits.
/// </summary>
[System.Flags]
public enum FeatureFlags : int
{
    None = 0,
    Flag1 = 1,
    Flag2 = 2,
    Flag4 = 4,
    Flag8 = 8,
    Flag16 = 16,
    Flag32 = 32,
    Flag64 = 64,
    Flag128 = 128,
    Flag256 = 256,
    Flag512 = 512,
    Basic = Flag1,
    Standard = Basic,
    Pro = Flag2,
    Professional = Pro,
    Trial = Flag4,
    Lifetime = Flag8,
    Subscription = Flag16,
    DoubleTrial = Flag32,
    TripleTrial = Flag64,
    FiveFoldTrial = Flag128,
    TrialUntilDate = Flag256,
    Expiracao = Flag512,
}

internal enum Dialog : int
{
    Opened,
    Refreshed,
    Updated,
    Closed,
    Ignored,
}

internal enum PanelView : int
{
    Options,
    Progress,
    // ModelViewBinder's names for the CQL dump's two panels.
    Connected = Progress,
    Disconnected = Options,
}

/// <summary>
/// Shell view events; the other names are the same events as seen by each listener.
/// </summary>
internal enum ReportInfo : int
{
    Activated,
    Modified,
    Closed,
    Deactivated = Modified,
    CheckingVersions = Activated,
    Start = Modified,
    RestartCheck = Closed,
}

internal enum CassandraVersion : int
{
    Cassandra3,
    Cassandra40,
    Cassandra41,
    Cassandra43,
}

/// <summary>
/// State of a document handed to AddFiles; a reload comes as Unchanged, a refresh as Modified.
/// </summary>
internal enum DocumentSettings : int
{
    Added,
    Deleted,
    Modified,
    Unchanged,
    Reload = Unchanged,
    Refresh = Modified,
    Schema = Unchanged,
    Content = Modified,
}
