/// <summary>
/// A named integer option with a default value.
/// </summary>
internal class IntegerSetting : ValueHolderBase
{
	internal IntegerSetting(string name, int value)
		: base(name, value)
	{
	}

	internal IntegerSetting(IntegerSetting other)
		: base(other)
	{
	}

	protected override string GetDisplayText()
	{
		return CqlLiteralFormatter.FormatInt(GetNumber());
	}

	protected override void SetDisplayText(string text)
	{
		SetNumber(ValueParser.ParseInt(CqlText.UnescapeSingleQuotes(text)));
	}

	protected override string GetLabel()
	{
		return CqlLiteralFormatter.FormatInt(GetNumber());
	}

	internal int GetNumber()
	{
		return (int)GetCurrentValue();
	}

	internal void SetNumber(int value)
	{
		SetCurrentValue(value);
	}
}
