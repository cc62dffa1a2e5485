/// <summary>
/// Search parameters that cannot change after creation: every setter is private, and the factories
/// and public constructor set fixed combinations. Consumers read them only through the getters.
/// </summary>
sealed class SearchCriteria {
    private string text;
    private long minValue;
    private long maxValue;
    private bool hasRange;
    private string path;
    private bool isRecursive;
    private bool isEnabled;
    private string label;
    private bool isNegated;

    /// <summary>
    /// Factory defaults: text, path and label start empty and minValue starts at -1, which only
    /// FromRange replaces. maxValue stays 0, and the flags stay false until set.
    /// </summary>
    private SearchCriteria() {
        SetText(string.Empty);
        SetPath(string.Empty);
        SetLabel(string.Empty);
        SetMinValue(-1);
    }

    /// <summary>
    /// Skips the private defaults, so text and label stay null and minValue stays 0 here.
    /// </summary>
    public SearchCriteria(string path, bool isEnabled) {
        SetPath(path);
        SetIsEnabled(isEnabled);
    }

    public static SearchCriteria FromPath(string path) {
        SearchCriteria res = new SearchCriteria();
        res.SetPath(path);
        return res;
    }

    /// <summary>
    /// The only factory that enables the criteria.
    /// </summary>
    public static SearchCriteria FromTextAndPath(string text, string path) {
        SearchCriteria res = new SearchCriteria();
        res.SetPath(path);
        res.SetText(text);
        res.SetIsEnabled(true);
        return res;
    }

    public static SearchCriteria FromPathRecursive(string path) {
        SearchCriteria res = new SearchCriteria();
        res.SetPath(path);
        res.SetIsRecursive(true);
        return res;
    }

    /// <summary>
    /// Leaves path empty; only the text, the label and the negation flag are set.
    /// </summary>
    public static SearchCriteria FromLabelNegated(string text, string label) {
        SearchCriteria res = new SearchCriteria();
        res.SetText(text);
        res.SetLabel(label);
        res.SetIsNegated(true);
        return res;
    }

    /// <summary>
    /// Takes maxValue before minValue. FromRange("x", 100, 5) gives min 5 and max 100, with
    /// HasRange true.
    /// </summary>
    public static SearchCriteria FromRange(string text, long maxValue, long minValue) {
        SearchCriteria res = new SearchCriteria();
        res.SetText(text);
        res.SetMinValue(minValue);
        res.SetMaxValue(maxValue);
        res.SetHasRange(true);
        return res;
    }

    public string GetText() {
        return text;
    }

    private void SetText(string val) {
        text = val;
    }

    public long GetMinValue() {
        return minValue;
    }

    private void SetMinValue(long val) {
        minValue = val;
    }

    public long GetMaxValue() {
        return maxValue;
    }

    private void SetMaxValue(long val) {
        maxValue = val;
    }

    public bool GetHasRange() {
        return hasRange;
    }

    private void SetHasRange(bool val) {
        hasRange = val;
    }

    public string GetPath() {
        return path;
    }

    private void SetPath(string val) {
        path = val;
    }

    public bool GetIsRecursive() {
        return isRecursive;
    }

    private void SetIsRecursive(bool val) {
        isRecursive = val;
    }

    public bool GetIsEnabled() {
        return isEnabled;
    }

    private void SetIsEnabled(bool val) {
        isEnabled = val;
    }

    public string GetLabel() {
        return label;
    }

    private void SetLabel(string val) {
        label = val;
    }

    public bool GetIsNegated() {
        return isNegated;
    }

    private void SetIsNegated(bool val) {
        isNegated = val;
    }
}
