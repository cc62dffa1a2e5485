/// <summary>
/// A text value that is allowed only when the given version checks report IsAtLeastV4; the copy
/// constructor defers to the base.
/// </summary>
internal sealed class EnabledRule : TextValue
{
	internal EnabledRule()
		: base(EmbeddedStringTable.GetString(1324715766), EmbeddedStringTable.GetString(1324719052))
	{
	}

	internal EnabledRule(EnabledRule other)
		: base(other)
	{
	}

	internal override bool IsAllowed(VersionChecks checks)
	{
		return checks.IsAtLeastV4();
	}
}
