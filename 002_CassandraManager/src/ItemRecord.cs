/*
 * Mutable record of an id, a path and a name.
 */
using System;

internal sealed class ItemRecord
{
    private string name;
    private string path;
    private int id;

    public ItemRecord(int id, string path, string name)
    {
        SetId(id);
        SetName(name ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668243)));
        SetPath(path ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324668252)));
    }

    public string GetName()
    {
        return name;
    }

    public void SetName(string value)
    {
        name = value;
    }

    public string GetPath()
    {
        return path;
    }

    public void SetPath(string value)
    {
        path = value;
    }

    public int GetId()
    {
        return id;
    }

    internal void SetId(int value)
    {
        id = value;
    }
}
