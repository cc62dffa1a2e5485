/// <summary>
/// Holds one configuration entry: a text key plus a title, read-only and required flags, and a list
/// of named option values. New entries start with an empty title, both flags false and an empty
/// option list. The copy constructor, Duplicate, Clone and CopyFrom all copy every field, and
/// IsEquivalentTo compares every field, so a new field has to be added to all of them.
/// </summary>
internal sealed class ConfigEntry : TextKey, System.ICloneable
{
    private string title;

    private bool isReadOnly;

    private bool isRequired;

    private NameValueList options;

    internal ConfigEntry(string key)
        : base(key)
    {
        SetTitle(string.Empty);
        SetIsReadOnly(value: false);
        SetIsRequired(value: false);
        SetOptions(new NameValueList());
    }

    /// <summary>
    /// The options are copied into a new NameValueList, so later edits to the copy's options leave
    /// the source's list untouched.
    /// </summary>
    internal ConfigEntry(ConfigEntry other)
        : base(other)
    {
        SetTitle(other.GetTitle());
        SetIsReadOnly(other.GetIsReadOnly());
        SetIsRequired(other.GetIsRequired());
        SetOptions(new NameValueList(other.GetOptions()));
    }

    public override bool IsEquivalentTo(TextKey a)
    {
        var other = a as ConfigEntry;
        if (base.IsEquivalentTo(a) && GetTitle() == other.GetTitle() && GetIsReadOnly() == other.GetIsReadOnly() && GetIsRequired() == other.GetIsRequired())
        {
            // Options are compared only after the base key, the title and both flags match, and
            // ContentEquals compares the contents rather than the list reference.
            return GetOptions().ContentEquals(other.GetOptions());
        }
        return false;
    }

    public override void CopyFrom(TextKey a)
    {
        var other = a as ConfigEntry;
        base.CopyFrom(a);
        SetTitle(other.GetTitle());
        SetIsReadOnly(other.GetIsReadOnly());
        SetIsRequired(other.GetIsRequired());
        // The existing list is cleared and refilled instead of replaced, so any reference already
        // held to this entry's options sees the new contents.
        GetOptions().Clear();
        GetOptions().AddRange(other.GetOptions());
    }

    internal ConfigEntry Duplicate()
    {
        return new ConfigEntry(this);
    }

    object System.ICloneable.Clone()
    {
        return Duplicate();
    }

    internal string GetTitle()
    {
        return title;
    }

    internal void SetTitle(string value)
    {
        title = value;
    }

    internal bool GetIsReadOnly()
    {
        return isReadOnly;
    }

    internal void SetIsReadOnly(bool value)
    {
        isReadOnly = value;
    }

    internal bool GetIsRequired()
    {
        return isRequired;
    }

    internal void SetIsRequired(bool value)
    {
        isRequired = value;
    }

    internal NameValueList GetOptions()
    {
        return options;
    }

    internal void SetOptions(NameValueList value)
    {
        options = value;
    }
}
