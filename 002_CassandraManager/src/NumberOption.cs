/// <summary>
/// Named double option held by ValueHolderBase. Its display text and its label are both the
/// CQL-formatted number, and entered text is unescaped for single quotes and parsed back into the
/// double.
/// </summary>
internal class NumberOption : ValueHolderBase
{
  internal NumberOption(string name, double value) : base(name, (object) value)
  {
  }

  internal NumberOption(NumberOption other) : base((ValueHolderBase) other)
  {
  }

  protected override string GetDisplayText()
  {
    return CqlLiteralFormatter.FormatDouble(this.GetNumber());
  }

  protected override void SetDisplayText(string text)
  {
    this.SetNumber(ValueParser.ParseDouble(CqlText.UnescapeSingleQuotes(text)));
  }

  protected override string GetLabel()
  {
    return CqlLiteralFormatter.FormatDouble(this.GetNumber());
  }

  /// <summary>
  /// Unboxes the held object as double; any other boxed numeric type would throw an
  /// InvalidCastException.
  /// </summary>
  internal double GetNumber() => (double) this.GetCurrentValue();

  internal void SetNumber(double value) => this.SetCurrentValue((object) value);
}
