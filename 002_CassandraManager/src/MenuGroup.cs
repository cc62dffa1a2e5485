/*
 * A LabeledGroup of menu items; both constructors pass the same string-table label.
 */
using System.Collections.Generic;

internal sealed class MenuGroup : LabeledGroup
{
    internal MenuGroup(IEnumerable<MenuItem> items) : base(EmbeddedStringTable.GetString(1324659594), items)
    {
    }

    internal MenuGroup(MenuItem[] items) : base(EmbeddedStringTable.GetString(1324659594), items)
    {
    }
}
