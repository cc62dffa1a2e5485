/// <summary>
/// Abstract base for a named link with a URL, a description and a changeable hidden flag;
/// subclasses supply Open. Name, URL and description are required and fixed after construction.
/// </summary>
internal abstract class LinkDefinition
{
    private readonly string name;
    private readonly string url;
    private readonly string description;
    private bool isHidden;

    public abstract void Open(string target, string argument);

    protected LinkDefinition(string name, string url, string description, bool isHidden)
    {
        if (name == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324662136));
        }
        if (url == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324662117));
        }
        if (description == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324662126));
        }
        this.name = name;
        this.url = url;
        this.description = description;
        // The constructor goes through the public setter, which is the only other place the flag
        // changes.
        SetIsHidden(isHidden);
    }

    /// <summary>
    /// Equality compares name and description only. Links with different URLs or hidden flags can
    /// be equal. This is a separate overload, so object.Equals and GetHashCode keep reference
    /// behaviour.
    /// </summary>
    public virtual bool Equals(LinkDefinition other)
    {
        if (other == null)
        {
            return false;
        }
        if ((object)this == (object)other)
        {
            return true;
        }
        return GetName() == other.GetName() && GetDescription() == other.GetDescription();
    }

    public string GetName()
    {
        return name;
    }

    public string GetUrl()
    {
        return url;
    }

    public string GetDescription()
    {
        return description;
    }

    public bool GetIsHidden()
    {
        return isHidden;
    }

    public void SetIsHidden(bool value)
    {
        isHidden = value;
    }
}
