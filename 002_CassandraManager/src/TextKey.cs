using System;

/// <summary>
/// A base for keys that are compared by their text alone.
/// </summary>
public abstract class TextKey : IComparable<TextKey>
{
    private string text;

    protected TextKey()
    {
        SetText(string.Empty);
    }

    protected TextKey(string value)
    {
        SetText(value);
    }

    protected TextKey(TextKey other)
    {
        SetText(other.GetText());
    }

    /// <summary>
    /// Uses ordinal equality, while CompareTo uses current-culture ordering, so the two can
    /// disagree for some strings.
    /// </summary>
    public virtual bool IsEquivalentTo(TextKey other)
    {
        return GetText() == other.GetText();
    }

    public virtual void CopyFrom(TextKey other)
    {
        SetText(other.GetText());
    }

    public int CompareTo(TextKey other)
    {
        // Ordering depends on the thread culture, so sort results can differ between machines.
        return string.Compare(GetText(), other.GetText(), StringComparison.CurrentCulture);
    }

    /// <summary>
    /// Throws InvalidCastException when the argument is not a TextKey.
    /// </summary>
    public int CompareToObject(object other)
    {
        return CompareTo((TextKey)other);
    }

    public string GetText()
    {
        return text;
    }

    public void SetText(string value)
    {
        text = value;
    }
}
