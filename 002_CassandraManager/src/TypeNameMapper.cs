/// <summary>
/// Maps a boxed value's runtime type to a type name from EmbeddedStringTable, covering bool,
/// DateTime, string and eight numeric types in a fixed order of checks. Any other type throws
/// ApplicationException with the type in its message. A null argument matches no check and then
/// throws NullReferenceException at GetType.
/// </summary>
internal static class TypeNameMapper
{
    /// <summary>
    /// Static and not readonly, so it can be reassigned; GetTypeName does not read it.
    /// </summary>
    internal static string defaultTypeName = EmbeddedStringTable.GetString(1324671373);

    internal static string GetTypeName(object a)
    {
        if (a is bool)
        {
            return EmbeddedStringTable.GetString(1324663369);
        }
        if (a is System.DateTime)
        {
            return EmbeddedStringTable.GetString(1324678484);
        }
        if (a is string)
        {
            return EmbeddedStringTable.GetString(1324663346);
        }
        if (a is long)
        {
            return EmbeddedStringTable.GetString(1324678868);
        }
        if (a is ulong)
        {
            return EmbeddedStringTable.GetString(1324663329);
        }
        if (a is int)
        {
            return EmbeddedStringTable.GetString(1324678904);
        }
        if (a is uint)
        {
            return EmbeddedStringTable.GetString(1324663340);
        }
        if (a is short)
        {
            return EmbeddedStringTable.GetString(1324663323);
        }
        if (a is ushort)
        {
            return EmbeddedStringTable.GetString(1324663303);
        }
        if (a is double)
        {
            return EmbeddedStringTable.GetString(1324678596);
        }
        if (a is float)
        {
            return EmbeddedStringTable.GetString(1324663794);
        }
        throw new System.ApplicationException(string.Format(EmbeddedStringTable.GetString(1324663777), a.GetType().ToString()));
    }
}
