/// <summary>
/// Mutable pair of strings: the constructor sets key then value through the setters, either can be
/// replaced later, and null is stored unchanged.
/// </summary>
sealed class NameValueEntry
{
    internal NameValueEntry(string key, string value)
    {
        this.SetKey(key);
        this.SetValue(value);
    }

    internal string GetKey()
    {
        return this.key;
    }

    internal void SetKey(string key)
    {
        this.key = key;
    }

    internal string GetValue()
    {
        return this.value;
    }

    internal void SetValue(string value)
    {
        this.value = value;
    }

    private string key;
    private string value;
}
