/// <summary>
/// Holds a path, a title and an enabled flag. The constructor throws ArgumentNullException for a
/// null path or title, and enabled defaults to false. Every setter is private and called only from
/// the constructor, so the values are fixed once built and can only be read through the internal
/// getters.
/// </summary>
internal sealed class PathInfo
{
    private string path;

    private string title;

    private bool enabled;

    internal PathInfo(string path, string title, bool enabled = false)
    {
        if (path == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324716123));
        }

        if (title == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324716100));
        }

        SetEnabled(enabled);
        SetTitle(title);
        SetPath(path);
    }

    internal string GetPath()
    {
        return path;
    }

    private void SetPath(string value)
    {
        path = value;
    }

    internal string GetTitle()
    {
        return title;
    }

    private void SetTitle(string value)
    {
        title = value;
    }

    internal bool IsEnabled()
    {
        return enabled;
    }

    private void SetEnabled(bool value)
    {
        enabled = value;
    }
}
