/// <summary>
/// Holds paging and sorting state and copies it to and from a property bag. Accept writes six
/// values under fixed table keys. Notify reads the same keys back, passing each current value as
/// the default, except for the sort order. The sort order is converted through EnumTextConverter in
/// both directions.
/// </summary>
[Priority(1)]
internal sealed class PageState : IPageSink {
    private int pageNumber_val;
    private int pageSize_val;
    private SortDirection sortOrder_val;
    private int totalCount_val;
    private int offset_val;
    private bool isEnabled_val;

    public PageState() {
    }

    public void Accept(IPropertyBag bag) {
        bag.SetGeneric<int>(EmbeddedStringTable.GetString(1324633597), GetPageNumber());
        bag.SetGeneric<int>(EmbeddedStringTable.GetString(1324633577), GetPageSize());
        // Sort order is stored as text, so it must round-trip through the same converter that
        // Notify uses.
        bag.SetText(EmbeddedStringTable.GetString(1324633556), EnumTextConverter.ToText(GetSortOrder()), false);
        bag.SetGeneric<int>(EmbeddedStringTable.GetString(1324633537), GetTotalCount());
        bag.SetGeneric<int>(EmbeddedStringTable.GetString(1324633525), GetOffset());
        bag.SetGeneric<bool>(EmbeddedStringTable.GetString(1324633512), GetIsEnabled());
    }

    public void Notify(IValueParser parser, int version) {
        // Keys match Accept one for one, so a bag written by Accept restores the same values.
        SetPageNumber(parser.GetInt(EmbeddedStringTable.GetString(1324633597), GetPageNumber()));
        SetPageSize(parser.GetInt(EmbeddedStringTable.GetString(1324633577), GetPageSize()));
        // Unlike the integer and flag reads, this read's default is an empty string rather than
        // the current value, so what a missing key yields depends on EnumTextConverter.FromText.
        SetSortOrder(EnumTextConverter.FromText(parser.GetText(EmbeddedStringTable.GetString(1324633556), string.Empty, false)));
        SetTotalCount(parser.GetInt(EmbeddedStringTable.GetString(1324633537), GetTotalCount()));
        SetOffset(parser.GetInt(EmbeddedStringTable.GetString(1324633525), GetOffset()));
        SetIsEnabled(parser.GetFlag(EmbeddedStringTable.GetString(1324633512), GetIsEnabled()));
    }

    public int GetPageNumber() {
        return pageNumber_val;
    }

    public void SetPageNumber(int pageNumber) {
        pageNumber_val = pageNumber;
    }

    public int GetPageSize() {
        return pageSize_val;
    }

    public void SetPageSize(int pageSize) {
        pageSize_val = pageSize;
    }

    public SortDirection GetSortOrder() {
        return sortOrder_val;
    }

    public void SetSortOrder(SortDirection sortOrder) {
        sortOrder_val = sortOrder;
    }

    public int GetTotalCount() {
        return totalCount_val;
    }

    public void SetTotalCount(int totalCount) {
        totalCount_val = totalCount;
    }

    public int GetOffset() {
        return offset_val;
    }

    public void SetOffset(int offset) {
        offset_val = offset;
    }

    public bool GetIsEnabled() {
        return isEnabled_val;
    }

    public void SetIsEnabled(bool isEnabled) {
        isEnabled_val = isEnabled;
    }
}
