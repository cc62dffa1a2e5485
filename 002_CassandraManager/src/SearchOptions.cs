/// <summary>
/// Holds the immutable parameters of one search, replace or range request, built through static
/// factories that each fill only the fields their kind needs. Every setter is private, so a caller
/// can change nothing after construction and reads values through the getters. The factories all
/// start from the private constructor, so any string field they leave unset reads as empty. The
/// public two-argument constructor sets only the text and case flag, leaving the name and
/// replacement null. The flags IsRegexEnabled, IsReplaceMode and HasRange tell readers which fields
/// apply.
/// </summary>
internal sealed class SearchOptions
{
    private string name;

    private long offset;

    private long length;

    private bool hasRange;

    private string text;

    private bool regexEnabled;

    private bool caseSensitive;

    private string replacement;

    private bool replaceMode;

    /// <summary>
    /// Initialises the three string fields to empty, so factory-built options never return null
    /// strings; the numbers and flags keep their zero and false defaults.
    /// </summary>
    private SearchOptions()
    {
        SetName(string.Empty);
        SetText(string.Empty);
        SetReplacement(string.Empty);
    }

    public SearchOptions(string text, bool caseSensitive)
    {
        SetText(text);
        SetCaseSensitive(caseSensitive);
    }

    public static SearchOptions FromText(string text)
    {
        SearchOptions options = new SearchOptions();
        options.SetText(text);
        return options;
    }

    /// <summary>
    /// Despite its name, this stores name and text with case sensitivity on, and leaves the
    /// replacement empty.
    /// </summary>
    public static SearchOptions FromTextAndReplacement(string name, string text)
    {
        SearchOptions options = new SearchOptions();
        options.SetText(text);
        options.SetName(name);
        options.SetCaseSensitive(true);
        return options;
    }

    public static SearchOptions FromRegex(string pattern)
    {
        SearchOptions options = new SearchOptions();
        options.SetText(pattern);
        options.SetRegexEnabled(true);
        return options;
    }

    /// <summary>
    /// Sets only the name and replacement; the search text stays empty.
    /// </summary>
    public static SearchOptions ForReplacement(string name, string replacement)
    {
        SearchOptions options = new SearchOptions();
        options.SetName(name);
        options.SetReplacement(replacement);
        options.SetReplaceMode(true);
        return options;
    }

    /// <summary>
    /// Offset and length are stored unchecked. HasRange is the only signal that they are
    /// meaningful.
    /// </summary>
    public static SearchOptions ForRange(string name, long offset, long length)
    {
        SearchOptions options = new SearchOptions();
        options.SetName(name);
        options.SetOffset(offset);
        options.SetLength(length);
        options.SetHasRange(true);
        return options;
    }

    public string GetName()
    {
        return this.name;
    }

    private void SetName(string value)
    {
        this.name = value;
    }

    public long GetOffset()
    {
        return this.offset;
    }

    private void SetOffset(long value)
    {
        this.offset = value;
    }

    public long GetLength()
    {
        return this.length;
    }

    private void SetLength(long value)
    {
        this.length = value;
    }

    public bool HasRange()
    {
        return this.hasRange;
    }

    private void SetHasRange(bool value)
    {
        this.hasRange = value;
    }

    public string GetText()
    {
        return this.text;
    }

    private void SetText(string value)
    {
        this.text = value;
    }

    public bool IsRegexEnabled()
    {
        return this.regexEnabled;
    }

    private void SetRegexEnabled(bool value)
    {
        this.regexEnabled = value;
    }

    public bool IsCaseSensitive()
    {
        return this.caseSensitive;
    }

    private void SetCaseSensitive(bool value)
    {
        this.caseSensitive = value;
    }

    public string GetReplacement()
    {
        return this.replacement;
    }

    private void SetReplacement(string value)
    {
        this.replacement = value;
    }

    public bool IsReplaceMode()
    {
        return this.replaceMode;
    }

    private void SetReplaceMode(bool value)
    {
        this.replaceMode = value;
    }
}
