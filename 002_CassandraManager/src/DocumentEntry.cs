/*
 * Tracks one open document: an index, a display name, a file path and a modified flag, and builds
 * the label shown for it. Without a path, the label is a fixed prefix followed by the index. With
 * a path, it is the file name, plus a marker while the entry is modified.
 */
using System;
using System.IO;

internal sealed class DocumentEntry
{
    private int _index;
    private string _filePath;
    private bool _isModified;
    private string _displayName;

    /// <summary>
    /// Entries made from a name alone get index -1 and no path, so their label ends in -1.
    /// </summary>
    public DocumentEntry(string displayName) : this(-1, displayName, string.Empty)
    {
    }

    public DocumentEntry(int index, string displayName, string filePath = "")
    {
        SetIndex(index);
        _displayName = displayName ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324657168));
        SetFilePath(filePath ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324657181)));
    }

    public string GetDisplayName()
    {
        return _displayName;
    }

    /// <summary>
    /// Marks the entry modified only when the name really changes. Nothing here clears the flag;
    /// callers must call SetModified(false).
    /// </summary>
    public void SetDisplayName(string displayName)
    {
        if (_displayName != displayName)
        {
            _displayName = displayName;
            SetModified(true);
        }
    }

    public string GetDisplayText()
    {
        if (!HasFilePath())
            return $"{EmbeddedStringTable.GetString(1324657158)}{GetIndex()}";

        return Path.GetFileName(GetFilePath()) + (IsModified() ? EmbeddedStringTable.GetString(1324671424) : string.Empty);
    }

    public int GetIndex()
    {
        return _index;
    }

    internal void SetIndex(int index)
    {
        _index = index;
    }

    public string GetFilePath()
    {
        return _filePath;
    }

    public void SetFilePath(string filePath)
    {
        _filePath = filePath;
    }

    /// <summary>
    /// An empty path counts as having no file; the constructor turns a null path into an exception
    /// rather than storing it.
    /// </summary>
    public bool HasFilePath()
    {
        return GetFilePath() != string.Empty;
    }

    public bool IsModified()
    {
        return _isModified;
    }

    public void SetModified(bool modified)
    {
        _isModified = modified;
    }
}
