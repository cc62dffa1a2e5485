/// <summary>
/// Four int-backed enums, each numbered from 0 without gaps in declaration order, for workspace
/// views, consistency levels, object sections and import steps. Because the values are contiguous,
/// a member's int value can serve as a zero-based index and be cast back.
/// </summary>
internal enum WorkspaceView : int
{
    Preferences = 0,
    TableEditor = 1,
    CqlEditor = 2,
    DataView = 3,
}

/// <summary>
/// Consistency levels; the values run from 0 up to 10 in declaration order.
/// </summary>
internal enum OptionKind : int
{
    Any = 0,
    One = 1,
    Two = 2,
    Three = 3,
    Quorum = 4,
    All = 5,
    LocalQuorum = 6,
    EachQuorum = 7,
    Serial = 8,
    LocalSerial = 9,
    LocalOne = 10,
}

internal enum ObjectSection : int
{
    Properties = 0,
    Columns = 1,
    Indexes = 2,
    Triggers = 3,
    Data = 4,
    CQL = 5,
    UseRecent = 6,
}

internal enum ImportSection : int
{
    FileType = 0,
    FileOptions = 1,
    CollectionOptions = 2,
    ImportOptions = 3,
    Log = 4,
}
