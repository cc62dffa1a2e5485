internal sealed partial class NamedFlag : NamedItem
{
    private bool active;

    public NamedFlag(string name, bool active)
        : base(name)
    {
        // The base constructor has already received name by the time this check throws
        // ArgumentNullException for null.
        if (name == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324658023));
        }

        SetName(name);
        SetActive(active);
    }

    public bool IsActive()
    {
        return active;
    }

    /// <summary>
    /// Private, so only code inside the class can change the flag after construction.
    /// </summary>
    private void SetActive(bool value)
    {
        active = value;
    }
}
