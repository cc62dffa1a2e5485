/*
 * Holds a flat set of export settings as private fields behind Get/Set accessor pairs, with no
 * validation or change notification in any setter. The default constructor seeds the fields
 * through their setters. The copy constructor builds an independent copy: value fields and strings
 * are assigned directly, while the tag list, the nested ExportOptions2 and the SessionOptions are
 * rebuilt, so the copy shares no mutable object with its source. Copy and ICloneable.Clone both go
 * through that copy constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

internal sealed class ExportOptions3 : IConfigSection, ICloneable
{
    private ConnectionKind m_kind;
    private string m_title;
    private string m_description;
    private IReadOnlyList<string> m_tags;
    private int m_count;
    private bool m_ready;
    private string m_path;
    private string m_name;
    private bool m_showBorder;
    private bool m_allowResize;
    private bool m_wrap;
    private int m_margin;
    private OptionKind m_orientation;
    private Color? m_backgroundColor;
    private bool m_locked;
    private ExportOptions2 m_options;
    private CompressionKind m_justify;
    private bool m_bordered;
    private SessionOptions m_style;

    /// <summary>
    /// Default constructor for Settings
    /// </summary>
    internal ExportOptions3()
    {
        // Four flags (ready, show border, allow resize and wrap) are not set here, so they start
        // as false. The count starts at 9042, the margin at 20, and the background color as null.
        SetKind(default(ConnectionKind));
        SetTitle(string.Empty);
        // Each instance gets its own empty list, so default-built settings do not share a tag
        // list.
        SetTags(new List<string>());
        SetCount(9042);
        SetDescription(string.Empty);
        SetPath(string.Empty);
        SetName(string.Empty);
        SetMargin(20);
        SetBackgroundColor(default(Color?));
        SetLocked(false);
        SetOptions(new ExportOptions2());
        SetJustify(CompressionKind.None);
        SetOrientation(OptionKind.One);
        SetBordered(false);
        SetStyle(new SessionOptions());
    }

    /// <summary>
    /// Copy constructor for Settings
    /// </summary>
    /// <param name="settings">The settings source</param>
    internal ExportOptions3(ExportOptions3 settings)
    {
        SetKind(settings.Kind());
        SetTitle(settings.Title());
        SetDescription(settings.Description());
        // The tags are copied into a new List, so later changes to the source's underlying list do
        // not reach the copy; a null tag list in the source makes the List constructor throw
        // ArgumentNullException.
        SetTags(new List<string>(settings.GetTags()));
        SetCount(settings.GetCount());
        SetReady(settings.IsReady());
        SetPath(settings.GetPath());
        SetName(settings.GetName());
        SetShowBorder(settings.ShowBorder());
        SetAllowResize(settings.AllowResize());
        SetWrap(settings.Wrap());
        SetMargin(settings.Margin());
        // Color? is a value type, so this assignment copies it.
        SetBackgroundColor(settings.BackgroundColor());
        SetLocked(settings.IsLocked());
        // The nested option objects are rebuilt through their own copy constructors instead of
        // being shared by reference.
        SetOptions(new ExportOptions2(settings.GetOptions()));
        SetJustify(settings.Justify());
        SetOrientation(settings.Orientation());
        SetBordered(settings.Bordered());
        SetStyle(new SessionOptions(settings.Style()));
    }

    /// <summary>
    /// Create a cloned copy of a Settings object.
    /// </summary>
    internal ExportOptions3 Copy()
    {
        return new ExportOptions3(this);
    }

    /// <summary>
    /// Create a cloned copy of a settings object.
    /// </summary>
    /// <returns>Settings copy as an object</returns>
    object ICloneable.Clone()
    {
        // This explicit interface member is reachable only through an ICloneable reference; it
        // returns the same result as Copy, typed as object.
        return Copy();
    }

    internal ConnectionKind Kind()
    {
        return m_kind;
    }

    internal void SetKind(ConnectionKind value)
    {
        m_kind = value;
    }

    internal string Title()
    {
        return m_title;
    }

    internal void SetTitle(string value)
    {
        m_title = value;
    }

    internal string Description()
    {
        return m_description;
    }

    internal void SetDescription(string value)
    {
        m_description = value;
    }

    public IReadOnlyList<string> GetTags()
    {
        return m_tags;
    }

    /// <summary>
    /// Stores the caller's list reference as is, so later changes to that list show through
    /// GetTags.
    /// </summary>
    public void SetTags(IReadOnlyList<string> value)
    {
        m_tags = value;
    }

    public int GetCount()
    {
        return m_count;
    }

    public void SetCount(int value)
    {
        m_count = value;
    }

    public bool IsReady()
    {
        return m_ready;
    }

    public void SetReady(bool value)
    {
        m_ready = value;
    }

    public string GetPath()
    {
        return m_path;
    }

    public void SetPath(string value)
    {
        m_path = value;
    }

    public string GetName()
    {
        return m_name;
    }

    public void SetName(string value)
    {
        m_name = value;
    }

    public bool ShowBorder()
    {
        return m_showBorder;
    }

    public void SetShowBorder(bool value)
    {
        m_showBorder = value;
    }

    public bool AllowResize()
    {
        return m_allowResize;
    }

    public void SetAllowResize(bool value)
    {
        m_allowResize = value;
    }

    public bool Wrap()
    {
        return m_wrap;
    }

    public void SetWrap(bool value)
    {
        m_wrap = value;
    }

    public int Margin()
    {
        return m_margin;
    }

    public void SetMargin(int value)
    {
        m_margin = value;
    }

    public OptionKind Orientation()
    {
        return m_orientation;
    }

    public void SetOrientation(OptionKind value)
    {
        m_orientation = value;
    }

    internal Color? BackgroundColor()
    {
        return m_backgroundColor;
    }

    /// <summary>
    /// Null is an accepted value and is the one the default constructor stores.
    /// </summary>
    internal void SetBackgroundColor(Color? value)
    {
        m_backgroundColor = value;
    }

    public bool IsLocked()
    {
        return m_locked;
    }

    public void SetLocked(bool value)
    {
        m_locked = value;
    }

    public ExportOptions2 GetOptions()
    {
        return m_options;
    }

    /// <summary>
    /// Stores the reference without copying it; the copy constructor is the way to get an
    /// independent instance.
    /// </summary>
    public void SetOptions(ExportOptions2 value)
    {
        m_options = value;
    }

    public CompressionKind Justify()
    {
        return m_justify;
    }

    public void SetJustify(CompressionKind value)
    {
        m_justify = value;
    }

    public bool Bordered()
    {
        return m_bordered;
    }

    public void SetBordered(bool value)
    {
        m_bordered = value;
    }

    public SessionOptions Style()
    {
        return m_style;
    }

    public void SetStyle(SessionOptions value)
    {
        m_style = value;
    }
}
