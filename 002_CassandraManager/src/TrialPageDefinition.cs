/// <summary>
/// Menu item with a fixed key and display name from the string table and an icon from
/// Images.GetImage05.
/// </summary>
internal sealed class TrialPageDefinition : MenuItem
{
    public TrialPageDefinition() : base(EmbeddedStringTable.GetString(1324668009))
    {
    }

    public override System.Drawing.Image GetIcon()
    {
        return Images.GetImage05();
    }

    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324662434);
    }
}
