/// <summary>
/// Menu entry that shows "No updates" for an empty name and otherwise "Update available: " followed
/// by the name, with a fixed icon.
/// </summary>
sealed class StatusItem : MenuItem
{
    private readonly string _name;

    public StatusItem(string name) : base("UpdateInformation")
    {
        _name = name;
    }

    public override string GetDisplayName()
    {
        if (_name == string.Empty)
            return "No updates";
        return string.Format("Update available: {0}", _name);
    }

    public override System.Drawing.Image GetIcon() => Images.GetImage02();
}
