/// <summary>
/// Holds a name and a count. Both are set in the constructor through private setters, so neither
/// changes after construction.
/// </summary>
internal sealed class NamedCount
{
    private string name;
    private int count;

    internal NamedCount(string name, int count)
    {
        SetName(name);
        SetCount(count);
    }

    internal string GetName()
    {
        return name;
    }

    private void SetName(string value)
    {
        name = value;
    }

    internal int GetCount()
    {
        return count;
    }

    private void SetCount(int value)
    {
        count = value;
    }
}
