/// <summary>
/// Pairs a NamedItem name with a boolean flag. The copy constructor and Clone build a new item from
/// another item's GetName and IsFlagged values. IsEquivalentTo casts its argument to FlaggedItem,
/// so any other NamedItem subtype throws InvalidCastException, and then compares name and flag
/// together.
/// </summary>
internal sealed class FlaggedItem : NamedItem
{
    private bool flagged;

    internal FlaggedItem(string name, bool flagged = false)
        : base(name)
    {
        SetFlagged(flagged);
    }

    internal FlaggedItem(FlaggedItem other)
        : this(other.GetName(), other.IsFlagged())
    {
    }

    public override object Clone()
    {
        return new FlaggedItem(this);
    }

    internal bool IsSameAs(FlaggedItem other)
    {
        return GetName() == other.GetName() && IsFlagged() == other.IsFlagged();
    }

    internal override bool IsEquivalentTo(NamedItem other)
    {
        return IsSameAs((FlaggedItem)other);
    }

    internal bool IsFlagged()
    {
        return flagged;
    }

    internal void SetFlagged(bool flagged)
    {
        flagged = flagged;
    }
}
