/// <summary>
/// Maps true to an always-visible bar item and false to a never-visible one.
/// </summary>
internal static class VisibilityHelper
{
    public static DevExpress.XtraBars.BarItemVisibility ToVisibility(bool visible)
    {
        if (!visible) return DevExpress.XtraBars.BarItemVisibility.Never;
        return DevExpress.XtraBars.BarItemVisibility.Always;
    }
}
