/// <summary>
/// Typed value built with a table name and an empty name-value list, allowed only when
/// checks.IsSecondaryAtLeastV6() returns true.
/// </summary>
internal sealed class DefaultSchemaRule : TypedValue
{
    internal DefaultSchemaRule() : base(EmbeddedStringTable.GetString(1324715718), NameValueList.Empty())
    {
    }

    internal DefaultSchemaRule(DefaultSchemaRule other) : base((TypedValue)other)
    {
    }

    internal override bool IsAllowed(VersionChecks checks)
    {
        return checks.IsSecondaryAtLeastV6();
    }
}
