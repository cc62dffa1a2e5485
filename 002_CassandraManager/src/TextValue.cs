/// <summary>
/// Value holder for a string: its display text is the value quoted by CqlText.QuoteSingle, setting
/// display text unescapes quotes before storing, and the label is the raw string, read by casting
/// the stored value.
/// </summary>
internal class TextValue : ValueHolderBase
{
    internal TextValue(string name, string value) : base(name, (object)value)
    {
    }

    internal TextValue(TextValue other) : base((ValueHolderBase)other)
    {
    }

    protected override string GetDisplayText()
    {
        return CqlText.QuoteSingle(GetText2());
    }

    protected override void SetDisplayText(string text)
    {
        SetText2(CqlText.UnescapeSingleQuotes(text));
    }

    protected override string GetLabel()
    {
        return GetText2();
    }

    internal string GetText2()
    {
        return (string)GetCurrentValue();
    }

    internal void SetText2(string text)
    {
        SetCurrentValue(text);
    }
}
