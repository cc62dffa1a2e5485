/*
 * Copies and compares items made of a name and a flag, where the flag reads and writes the item's
 * active state.
 */
using System;

internal sealed partial class NamedFlag
{
    internal NamedFlag(NamedFlag keyspace)
        : this(keyspace.GetName(), keyspace.GetFlag())
    {

    }

    public override object Clone()
    {
        return new NamedFlag(this);
    }

    internal bool IsSameAs(NamedFlag keyspace)
    {
        // Both the name and the flag must match.
        return (this.GetName() == keyspace.GetName() && this.GetFlag() == keyspace.GetFlag());
    }

    internal override Boolean IsEquivalentTo(NamedItem obj)
    {
        // A non-NamedFlag argument makes the cast throw.
        return this.IsSameAs((NamedFlag)obj);
    }

    internal Boolean GetFlag()
    {
        return this.IsActive();
    }

    internal void SetFlag(Boolean value)
    {
        this.SetActive(value);
    }

}
