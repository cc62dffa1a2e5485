/*
 * Three small item types pass either a fixed table name or the caller's name to their base
 * classes; EmptyItem also pairs its name with an empty value.
 */
using System.Text;

internal sealed class DefaultItem : NamedEntity {
    public DefaultItem() : base(EmbeddedStringTable.GetString(1324675628)) {}
}

internal sealed class EmptyItem : TextValue
{
    internal EmptyItem() : base(EmbeddedStringTable.GetString(1324715511), string.Empty)
    {
    }

    internal EmptyItem(EmptyItem a) : base(a) { }
}

internal sealed class NamedItem2 : NamedEntity {
    public NamedItem2(string a) : base(a) {}
}
