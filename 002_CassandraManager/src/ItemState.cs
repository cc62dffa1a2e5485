/// <summary>
/// Extends TextKey with a label and an active flag. A new instance built from a name starts with an
/// empty label and inactive. IsEquivalentTo and CopyFrom apply the base logic and then compare or
/// copy both fields, and expect the argument to be an ItemState. The copy constructor, CreateCopy
/// and ICloneable.Clone each produce a separate ItemState with the same key, label and flag.
/// </summary>
internal sealed class ItemState : TextKey, System.ICloneable
{
    private string label;
    private bool active;

    internal ItemState(string name)
        : base(name)
    {
        SetLabel(string.Empty);
    }

    internal ItemState(ItemState source)
        : base((TextKey)source)
    {
        SetActive(source.IsActive());
        SetLabel(source.GetLabel());
    }

    public override bool IsEquivalentTo(TextKey other)
    {
        ItemState state = other as ItemState;
        return base.IsEquivalentTo(other) && IsActive() == state.IsActive() && GetLabel() == state.GetLabel();
    }

    public override void CopyFrom(TextKey other)
    {
        ItemState state = other as ItemState;
        base.CopyFrom(other);
        SetActive(state.IsActive());
        SetLabel(state.GetLabel());
    }

    internal ItemState CreateCopy()
    {
        return new ItemState(this);
    }

    object System.ICloneable.Clone()
    {
        return (object)CreateCopy();
    }

    internal string GetLabel()
    {
        return label;
    }

    internal void SetLabel(string value)
    {
        label = value;
    }

    internal bool IsActive()
    {
        return active;
    }

    internal void SetActive(bool value)
    {
        active = value;
    }
}
