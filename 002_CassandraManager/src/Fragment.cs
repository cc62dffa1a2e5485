/// <summary>
/// Holds data about one file or text fragment. It is built only through its constructors or static
/// factories, and every setter is private, so an instance never changes after creation. Each
/// factory starts from the private constructor, which fills key, file name, label and text with
/// empty strings, and then sets only the fields that its case needs. The public constructor does
/// not chain to it, so key, label and text stay null on that path.
/// </summary>
internal sealed class Fragment
{
    private string m_key;
    private long m_offset;
    private long m_length;
    private string m_text;
    private bool m_ranged;
    private string m_fileName;
    private bool m_flagged;
    private bool m_marked;
    private string m_label;
    private bool m_valid;

    /// <summary>
    /// Empty strings here mean that getters on factory-built instances never return null for these
    /// four fields, even when a factory leaves them unset.
    /// </summary>
    private Fragment()
    {
        SetKey(string.Empty);
        SetFileName(string.Empty);
        SetLabel(string.Empty);
        SetText(string.Empty);
    }

    /// <summary>
    /// Only the file name and the marked flag are set here, so GetKey, GetLabel and GetText return
    /// null for instances made this way.
    /// </summary>
    public Fragment(string fileName, bool marked)
    {
        SetFileName(fileName);
        SetMarked(marked);
    }

    public static Fragment FromFileName(string fileName)
    {
        var info = new Fragment();
        info.SetFileName(fileName);
        return info;
    }

    /// <summary>
    /// This factory sets the marked flag, not the ranged flag, so IsRanged stays false on its
    /// result.
    /// </summary>
    public static Fragment FromFileNameRanged(string fileName)
    {
        var info = new Fragment();
        info.SetFileName(fileName);
        info.SetMarked(true);
        return info;
    }

    public static Fragment FromFileNameFlagged(string fileName)
    {
        var info = new Fragment();
        info.SetFileName(fileName);
        info.SetFlagged(true);
        return info;
    }

    /// <summary>
    /// This is the only path that sets the valid flag; every other creation path leaves IsValid
    /// false.
    /// </summary>
    public static Fragment FromKeyAndLabel
        (
            string key,
            string label
        )
    {
        var info = new Fragment();
        info.SetKey(key);
        info.SetLabel(label);
        info.SetValid(true);
        return info;
    }

    /// <summary>
    /// This is the only path that sets the ranged flag. It stores the key together with an offset,
    /// a length and the matching text, for example offset 120 and length 8 for an 8-character piece
    /// of text.
    /// </summary>
    public static Fragment FromParts
        (
            string key,
            long offset,
            long length,
            string text
        )
    {
        var info = new Fragment();
        info.SetKey(key);
        info.SetOffset(offset);
        info.SetLength(length);
        info.SetText(text);
        info.SetRanged(true);
        return info;
    }

    public string GetKey()
    {
        return m_key;
    }

    private void SetKey(string value)
    {
        m_key = value;
    }

    public long GetOffset()
    {
        return m_offset;
    }

    private void SetOffset(long value)
    {
        m_offset = value;
    }

    public long GetLength()
    {
        return m_length;
    }

    private void SetLength(long value)
    {
        m_length = value;
    }

    public string GetText()
    {
        return m_text;
    }

    private void SetText(string value)
    {
        m_text = value;
    }

    public bool IsRanged()
    {
        return m_ranged;
    }

    private void SetRanged(bool value)
    {
        m_ranged = value;
    }

    public string GetFileName()
    {
        return m_fileName;
    }

    private void SetFileName(string value)
    {
        m_fileName = value;
    }

    public bool IsFlagged()
    {
        return m_flagged;
    }

    private void SetFlagged(bool value)
    {
        m_flagged = value;
    }

    public bool IsMarked()
    {
        return m_marked;
    }

    private void SetMarked(bool value)
    {
        m_marked = value;
    }

    public string GetLabel()
    {
        return m_label;
    }

    private void SetLabel(string value)
    {
        m_label = value;
    }

    public bool IsValid()
    {
        return m_valid;
    }

    private void SetValid(bool value)
    {
        m_valid = value;
    }
}
