using System;

/// <summary>
/// Holds a named value with a fixed default; subclasses supply the text shown for it and how text
/// is written back.
/// </summary>
internal abstract class ValueHolderBase
{
	private string name;
	protected object currentValue;
	private readonly object defaultValue;

	protected abstract string GetDisplayText();

	protected abstract void SetDisplayText(string p0);

	protected abstract string GetLabel();

	protected ValueHolderBase(string name, object defaultValue)
	{
		SetName(name);
		this.defaultValue = defaultValue;
		this.currentValue = this.defaultValue;
	}

	/// <summary>
	/// Copy constructor: shares the source's default object and takes its current value by
	/// reference, not a deep copy.
	/// </summary>
	protected ValueHolderBase(ValueHolderBase source)
	{
		SetName(source.GetName());
		this.defaultValue = source.defaultValue;
		SetCurrentValue(source.GetCurrentValue());
	}

	internal string Describe()
	{
		return GetName() + ": " + GetDisplayText();
	}

	internal virtual bool IsAllowed(VersionChecks checks)
	{
		return true;
	}

	/// <summary>
	/// Two null current values count as equal; otherwise the comparison uses the value's own
	/// Equals, so the name is ignored.
	/// </summary>
	internal virtual bool Equals2(object obj)
	{
		if (!(obj is ValueHolderBase other))
		{
			return false;
		}
		if (GetCurrentValue() == null != (other.GetCurrentValue() == null))
		{
			return false;
		}
		return GetCurrentValue() == null || GetCurrentValue().Equals(other.GetCurrentValue());
	}

	internal void Reset()
	{
		this.currentValue = this.defaultValue;
	}

	internal object GetCurrentValue()
	{
		return currentValue;
	}
	
	internal void SetCurrentValue(object value)
	{
		currentValue = value;
	}
	
	/// <summary>
	/// A null current value is default only when the default is null too.
	/// </summary>
	internal bool IsDefaultValue()
	{
		return (GetCurrentValue() == null && defaultValue == null) || (GetCurrentValue() != null && GetCurrentValue().Equals(defaultValue));
	}

	internal string GetText()
	{
		return GetLabel();
	}

	internal void SetText(string text)
	{
		SetDisplayText(text);
	}

	internal string GetName()
	{
		return name;
	}
	
	private void SetName(string value)
	{
		name = value;
	}
}
