/*
 * Abstract base for items keyed by one text name, giving equality, copying and ordering on it.
 * IsEquivalentTo uses ordinal string equality while CompareTo orders by current culture, so a zero
 * comparison doesn't always mean equivalent. A null other throws NullReferenceException in each.
 */
using System;

public abstract class TextKey : IComparable<TextKey>
{
    private string text;

    protected TextKey()
    {
        SetName(string.Empty);
    }

    protected TextKey(string value)
    {
        SetName(value);
    }

    protected TextKey(TextKey other)
    {
        SetName(other.GetName());
    }

    public virtual bool IsEquivalentTo(TextKey other)
    {
        return GetName() == other.GetName();
    }

    public virtual void CopyFrom(TextKey other)
    {
        SetName(other.GetName());
    }

    public int CompareTo(TextKey other)
    {
        return string.Compare(GetName(), other.GetName(), StringComparison.CurrentCulture);
    }

    public int CompareToObject(object other)
    {
        return CompareTo((TextKey)other);
    }

    public string GetName()
    {
        return text;
    }

    public void SetName(string value)
    {
        text = value;
    }
}
