internal sealed class FlaggedItem : KeyedItem
{
    internal FlaggedItem(string name, bool flagged = false)
        : base(name)
    {
        SetFlagged(flagged);
    }

    /// <summary>
    /// Copies through the main constructor, so the flag is set via SetFlagged.
    /// </summary>
    internal FlaggedItem(FlaggedItem other)
        : this(other.jjf(), other.IsFlagged())
    {
    }

    public override object Clone()
    {
        return new FlaggedItem(this);
    }

    internal bool IsSameAs(FlaggedItem other)
    {
        return jjf() == other.jjf() && IsFlagged() == other.IsFlagged();
    }

    /// <summary>
    /// Throws unless other is a non-null FlaggedItem.
    /// </summary>
    internal override bool IsSameAs(KeyedItem other)
    {
        return IsSameAs((FlaggedItem)other);
    }

    internal bool IsFlagged()
    {
        return hew;
    }

    internal void SetFlagged(bool flagged)
    {
        hew = flagged;
    }
}
