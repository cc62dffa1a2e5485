/// <summary>
/// Holds the fields describing one item, such as name, size, modified ticks, path, key, target and
/// folder, link, read-only and hidden flags. Outside code can only read these fields. They are set
/// through private setters by one public constructor and five static factories, each filling a
/// different subset. The private constructor gives strings an empty default and size −1. The public
/// constructor does not chain to it, so name, target and path stay null and size is 0.
/// </summary>
public sealed class ItemDescriptor
{
    private string name;
    private long size;
    private long modifiedTicks;
    private string path;
    private bool isFolder;
    private string key;
    private bool isLink;
    private bool isReadOnly;
    private string target;
    private bool isHidden;

    /// <summary>
    /// Factories start from these defaults, so any field a factory does not set reads as an empty
    /// string or size −1.
    /// </summary>
    private ItemDescriptor()
    {
        SetName(string.Empty);
        SetKey(string.Empty);
        SetTarget(string.Empty);
        SetSize(-1);
        SetPath(string.Empty);
    }

    /// <summary>
    /// This constructor does not call the private one. Name, target and path are therefore null
    /// rather than empty, and size is 0 rather than −1.
    /// </summary>
    public ItemDescriptor(string message, bool onBack)
    {
        SetKey(message);
        SetReadOnly(onBack);
    }

    /// <summary>
    /// Only the key is set, and the name stays empty.
    /// </summary>
    public static ItemDescriptor FromName(string message)
    {
        ItemDescriptor rrMessage = new ItemDescriptor();
        rrMessage.SetKey(message);
        return rrMessage;
    }

    public static ItemDescriptor FromFolder(string message)
    {
        ItemDescriptor rrMessage = new ItemDescriptor();
        rrMessage.SetKey(message);
        rrMessage.SetReadOnly(true);
        return rrMessage;
    }

    public static ItemDescriptor FromLink(string message)
    {
        ItemDescriptor rrMessage = new ItemDescriptor();
        rrMessage.SetKey(message);
        rrMessage.SetLink(true);
        return rrMessage;
    }

    /// <summary>
    /// The name and target are set here, the key stays empty, and the item is flagged hidden.
    /// </summary>
    public static ItemDescriptor FromLinkTarget(string message, string table)
    {
        ItemDescriptor rrMessage = new ItemDescriptor();
        rrMessage.SetName(message);
        rrMessage.SetTarget(table);
        rrMessage.SetHidden(true);
        return rrMessage;
    }

    /// <summary>
    /// The arguments are not stored in order: value becomes the modified ticks and maxValue becomes
    /// the size. For example, FromDetails("a", 10, 20, "p") gives GetModifiedTicks() 10 and
    /// GetSize() 20, with IsFolder() true.
    /// </summary>
    public static ItemDescriptor FromDetails(string message, long value, long maxValue, string path)
    {
        ItemDescriptor rrMessage = new ItemDescriptor();
        rrMessage.SetName(message);
        rrMessage.SetSize(maxValue);
        rrMessage.SetModifiedTicks(value);
        rrMessage.SetPath(path);
        rrMessage.SetFolder(true);
        return rrMessage;
    }

    public string GetName()
    {
        return name;
    }

    private void SetName(string value)
    {
        name = value;
    }

    public long GetSize()
    {
        return size;
    }

    private void SetSize(long value)
    {
        size = value;
    }

    public long GetModifiedTicks()
    {
        return modifiedTicks;
    }

    private void SetModifiedTicks(long value)
    {
        modifiedTicks = value;
    }

    public string GetPath()
    {
        return path;
    }

    private void SetPath(string value)
    {
        path = value;
    }

    public bool IsFolder()
    {
        return isFolder;
    }

    private void SetFolder(bool value)
    {
        isFolder = value;
    }

    public string GetKey()
    {
        return key;
    }

    private void SetKey(string value)
    {
        key = value;
    }

    public bool IsLink()
    {
        return isLink;
    }

    private void SetLink(bool value)
    {
        isLink = value;
    }

    public bool IsReadOnly()
    {
        return isReadOnly;
    }

    private void SetReadOnly(bool value)
    {
        isReadOnly = value;
    }

    public string GetTarget()
    {
        return target;
    }

    private void SetTarget(string value)
    {
        target = value;
    }

    public bool IsHidden()
    {
        return isHidden;
    }

    private void SetHidden(bool value)
    {
        isHidden = value;
    }
}
