/*
 * A menu item that groups child items under a key, shows that key as its display name and draws no
 * icon.
 */
using System.Collections.Generic;
using System.Drawing;

public class LabeledGroup : MenuItem
{
    public LabeledGroup(string key, IEnumerable<MenuItem> items) : base(key, items)
    {
    }

    public LabeledGroup(string key, params MenuItem[] items) : base(key, (IEnumerable<MenuItem>)items)
    {
    }

    public override string GetDisplayName()
    {
        return GetKey();
    }

    public override Image GetIcon()
    {
        return null;
    }
}
