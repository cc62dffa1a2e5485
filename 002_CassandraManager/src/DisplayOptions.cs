/*
 * Mutable holder for a title, a subtitle and three display switches, each read and written through
 * a paired get and set method.
 */
using System;

/// <summary>
/// Display options container.
/// </summary>
internal sealed class DisplayOptions
{
    /// <summary>
    /// Both strings start empty, and the three switches start false.
    /// </summary>
    internal DisplayOptions()
    {
        SetTitle(string.Empty);
        SetSubtitle(string.Empty);
    }

    /// <summary>
    /// A null title is rejected. The subtitle, however, is left null here, unlike in the
    /// parameterless constructor, so callers of GetSubtitle must allow for null.
    /// </summary>
    internal DisplayOptions(string title)
    {
        if (title == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324716152));

        SetTitle(title);
    }

    private string _title;
    private string _subtitle;
    private bool _showHeader;
    private bool _showFooter;
    private bool _allowResize;

    internal string GetTitle()
    {
        return _title;
    }

    internal void SetTitle(string value)
    {
        _title = value;
    }

    internal string GetSubtitle()
    {
        return _subtitle;
    }

    internal void SetSubtitle(string value)
    {
        _subtitle = value;
    }

    internal bool GetShowHeader()
    {
        return _showHeader;
    }

    internal void SetShowHeader(bool value)
    {
        _showHeader = value;
    }

    internal bool GetShowFooter()
    {
        return _showFooter;
    }

    internal void SetShowFooter(bool value)
    {
        _showFooter = value;
    }

    internal bool GetAllowResize()
    {
        return _allowResize;
    }

    internal void SetAllowResize(bool value)
    {
        _allowResize = value;
    }
}
