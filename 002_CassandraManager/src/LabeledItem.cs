/// <summary>
/// A named item that also carries a boolean flag. Clone goes through the copy constructor, which
/// copies both the name and the flag. IsEquivalentTo casts its argument to LabeledItem, so any
/// other NamedItem type throws InvalidCastException; it returns true only when both name and flag
/// match.
/// </summary>
internal sealed class LabeledItem : NamedItem
{
    private bool flag;

    internal LabeledItem(string name, bool flagged = false)
        : base(name)
    {
        SetFlagged(flagged);
    }

    internal LabeledItem(LabeledItem other)
        : this(other.GetName(), other.IsFlagged())
    {
    }

    public override object Clone()
    {
        return new LabeledItem(this);
    }

    internal bool HasSameValue(LabeledItem other)
    {
        return GetName() == other.GetName() && IsFlagged() == other.IsFlagged();
    }

    internal override bool IsEquivalentTo(NamedItem other)
    {
        return HasSameValue((LabeledItem)other);
    }

    internal bool IsFlagged()
    {
        return flag;
    }

    internal void SetFlagged(bool flagged)
    {
        flag = flagged;
    }
}
