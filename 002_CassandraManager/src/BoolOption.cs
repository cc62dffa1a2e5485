/// <summary>
/// Named boolean option held by ValueHolderBase. Its display text and its label are both the
/// CQL-formatted boolean, and entered text has its single quotes unescaped and is parsed back into
/// the bool.
/// </summary>
internal class BoolOption : ValueHolderBase
{
  internal BoolOption(string name, bool value) : base(name, (object) value)
  {
  }

  internal BoolOption(BoolOption other) : base((ValueHolderBase) other)
  {
  }

  protected override string GetDisplayText()
  {
    return CqlLiteralFormatter.FormatBoolean(this.GetBool());
  }

  protected override void SetDisplayText(string text)
  {
    this.SetBool(ValueParser.ParseBoolean(CqlText.UnescapeSingleQuotes(text)));
  }

  protected override string GetLabel()
  {
    return CqlLiteralFormatter.FormatBoolean(this.GetBool());
  }

  internal bool GetBool()
  {
    // Unboxes the held object as bool, so a non-bool value here would throw an
    // InvalidCastException.
    return (bool) this.GetCurrentValue();
  }

  internal void SetBool(bool value)
  {
    this.SetCurrentValue((object) value);
  }
}
