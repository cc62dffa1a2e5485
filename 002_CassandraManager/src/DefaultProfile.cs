/// <summary>
/// TypedValue built from embedded strings, a key plus one name-value pair, or copied from another
/// instance.
/// </summary>
internal sealed class DefaultProfile : TypedValue
{
    internal DefaultProfile() : base(EmbeddedStringTable.GetString(1324715493), new NameValueList(EmbeddedStringTable.GetString(1324714743), EmbeddedStringTable.GetString(1324719011)))
    {
    }

    internal DefaultProfile(DefaultProfile other) : base(other)
    {
    }
}
