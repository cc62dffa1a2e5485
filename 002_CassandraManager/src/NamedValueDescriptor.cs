/// <summary>
/// Immutable triple of strings: a name, a value and a kind, where kind defaults to "property". The
/// typed constructors turn numbers into text through TextUtil and booleans into one of two
/// EmbeddedStringTable strings. They then chain to the string constructor, which rejects null in
/// any argument.
/// </summary>
internal sealed class NamedValueDescriptor
{
    private readonly string kind;

    private readonly string name;

    private readonly string value;

    /// <summary>
    /// Every other constructor ends here, so these null checks cover all of them. Only the string
    /// overload can pass a null value; the typed ones produce text.
    /// </summary>
    public NamedValueDescriptor(string name, string value, string kind = "property") {
        if (kind == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324659518));
        }
        if (name == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324659499));
        }
        if (value == null) {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324659476));
        }
        this.kind = kind;
        this.name = name;
        this.value = value;
    }

    public NamedValueDescriptor(string name, int value, string kind = "property") : this(name, TextUtil.IntToText(value), kind)
    {
    }

    public NamedValueDescriptor(string name, long value, string kind = "property") : this(name, TextUtil.LongToText(value), kind)
    {
    }

    public NamedValueDescriptor(string name, double value, string kind = "property") : this(name, TextUtil.DoubleToText(value), kind)
    {
    }

    public NamedValueDescriptor(string name, bool value, string kind = "property") : this(name, value ? EmbeddedStringTable.GetString(1324659464) : EmbeddedStringTable.GetString(1324659457), kind)
    {
    }

    public string GetKind()
    {
        return kind;
    }

    public string GetName()
    {
        return name;
    }

    public string GetValue()
    {
        return value;
    }
}
