internal sealed partial class FlaggedName : NamedItem
{
    private bool flagValue;

    internal FlaggedName(string name, bool flag = false) : base(name)
    {
        SetFlag(flag);
    }

    internal FlaggedName(FlaggedName other) : this(other.GetName(), other.GetFlag())
    {
    }

    public override object Clone()
    {
        return new FlaggedName(this);
    }

    internal bool IsSameAs(FlaggedName other)
    {
        // String == compares by value, case-sensitive.
        return GetName() == other.GetName() && GetFlag() == other.GetFlag();
    }
    internal override bool IsEquivalentTo(NamedItem other)
    {
        // Throws InvalidCastException when other is another NamedItem type; a null casts through
        // and then fails on GetName.
        return IsSameAs((FlaggedName)other);
    }

    internal bool GetFlag()
    {
        return flagValue;
    }
    internal void SetFlag(bool flag)
    {
        flagValue = flag;
    }
}
