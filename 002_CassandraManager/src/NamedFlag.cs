/// <summary>
/// Named boolean flag whose name is never null and whose values are fixed at construction.
/// </summary>
internal sealed class NamedFlag
{
    private bool active;

    private string name;

    public NamedFlag(string name, bool active)
    {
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

    private void SetActive(bool value)
    {
        active = value;
    }

    public string GetName()
    {
        return name;
    }

    private void SetName(string value)
    {
        name = value;
    }
}
