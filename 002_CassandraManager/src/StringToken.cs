/// <summary>
/// Named item carrying a string value; the copy constructor and Clone duplicate name and value, and
/// equivalence means equal name and equal value by ordinal string comparison, while the NamedItem
/// overload casts its argument and so throws InvalidCastException for any other item type.
/// </summary>
internal sealed class StringToken : NamedItem
{
    private string value;

    internal StringToken(string name) : base(name)
    {
    }

    internal StringToken(StringToken other)
        : this(other.GetName())
    {
        value = other.GetValue();
    }

    public override object Clone()
    {
        return new StringToken(this);
    }

    internal override bool IsEquivalentTo(NamedItem other)
    {
        return IsEquivalentTo((StringToken)other);
    }

    internal bool IsEquivalentTo(StringToken other)
    {
        if (GetName() != other.GetName())
        {
            return false;
        }

        if (value != other.GetValue())
        {
            return false;
        }

        return true;
    }

    internal string GetValue()
    {
        return value;
    }

    internal void SetValue(string newValue)
    {
        value = newValue;
    }
}
