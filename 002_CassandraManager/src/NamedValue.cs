/*
 * Holds a fixed name and value pair along with a flag that marks it as required. All three are set
 * once in the constructor and only read afterwards.
 */
using System;

internal sealed class NamedValue
{
    private string name;

    private string value;

    private bool isRequired;

    /// <summary>
    /// A null name or null value throws an ArgumentNullException. The isRequired flag defaults to
    /// false when it is not given.
    /// </summary>
    public NamedValue(string? name, string value, bool isRequired = false)
    {
        if (name == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704983));

        if (value == null)
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324704960));

        SetIsRequired(isRequired);
        SetValue(value);
        SetName(name);
    }

    public string GetName()
    {
        return name;
    }

    private void SetName(string a)
    {
        name = a;
    }

    public string GetValue()
    {
        return value;
    }

    private void SetValue(string a)
    {
        value = a;
    }

    public bool IsRequired()
    {
        return isRequired;
    }

    private void SetIsRequired(bool a)
    {
        isRequired = a;
    }
}
