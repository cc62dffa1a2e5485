/*
 * A ChoiceValue list item whose display name is its source name. Every instance returns the same
 * icon. The named constructor rejects null. The parameterless one takes its name from the string
 * table and is the only path that marks the item as default.
 */
using System;

internal sealed class NamedImageItem : ItemListBase<ChoiceValue>
{
    private readonly string sourceName;
    private readonly bool isDefault;

    public NamedImageItem(string name)
        : base(EmbeddedStringTable.GetString(1324659158))
    {
        if (name == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324659147));
        }
        sourceName = name;
    }

    public NamedImageItem()
        : base(EmbeddedStringTable.GetString(1324659158))
    {
        sourceName = EmbeddedStringTable.GetString(1324659124);
        // IsDefault reports this flag, so callers can tell this instance apart from a named one
        // even if the names match.
        isDefault = true;
    }

    public override System.Drawing.Image GetIcon()
    {
        return Images.GetImage10();
    }

    public override string GetDisplayName()
    {
        return GetSourceName();
    }

    public string GetSourceName()
    {
        return sourceName;
    }

    public bool IsDefault()
    {
        return isDefault;
    }
}
