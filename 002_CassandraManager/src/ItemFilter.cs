/// <summary>
/// An integer setting built with 128, allowed when there is no secondary version and the version is
/// below V4, or when the secondary version is at least V6.
/// </summary>
internal sealed class ItemFilter : IntegerSetting
{
    internal override bool IsAllowed(VersionChecks value)
    {
        return ((!value.HasSecondaryVersion() && !value.IsAtLeastV4()) || value.IsSecondaryAtLeastV6());
    }

    internal ItemFilter() : base(EmbeddedStringTable.GetString(1324715330), 128)
    {
    }

    internal ItemFilter(ItemFilter copy) : base(copy)
    {
    }
}
