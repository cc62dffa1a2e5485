/// <summary>
/// Boolean option that starts false and can be copied from another instance; IsAllowed permits it
/// only when versions.IsAtLeastV3() holds.
/// </summary>
internal sealed class ExpressionMatcher : BoolOption
{
	internal ExpressionMatcher()
		: base(EmbeddedStringTable.GetString(1324715276), false)
	{
	}

	internal ExpressionMatcher(ExpressionMatcher other)
		: base(other)
	{
	}

	internal override bool IsAllowed(VersionChecks versions)
	{
		return versions.IsAtLeastV3();
	}
}
