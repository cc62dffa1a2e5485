/// <summary>
/// Immutable theme entry with a name, value, description, color and default flag. Name, value and
/// description must be non-null and are checked in that order before any field is set. Color is a
/// struct and isDefault a bool, so neither can be null.
/// </summary>
internal sealed class ThemeOption
{
    private readonly string name;
    private readonly string value;
    private readonly string description;
    private readonly System.Drawing.Color color;
    private readonly bool isDefault;

    public ThemeOption(string name, string value, string description, System.Drawing.Color color, bool isDefault)
    {
        if (name == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324660378));
        }
        if (value == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324660359));
        }
        if (description == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324660336));
        }
        this.name = name;
        this.value = value;
        this.description = description;
        this.color = color;
        this.isDefault = isDefault;
    }

    public string GetName()
    {
        return name;
    }

    public string GetValue()
    {
        return value;
    }

    public string GetDescription()
    {
        return description;
    }

    public System.Drawing.Color GetColor()
    {
        return color;
    }

    public bool GetIsDefault()
    {
        return isDefault;
    }
}
