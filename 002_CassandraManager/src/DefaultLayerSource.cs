/*
 * Menu group over the given items, labelled with a fixed string and showing a fixed icon and
 * display name.
 */
using System.Collections.Generic;
using System.Drawing;

internal sealed class DefaultLayerSource : LabeledGroup
{
    public DefaultLayerSource(IEnumerable<MenuItem> items)
        : base(EmbeddedStringTable.GetString(1324658737), items)
    {
    }

    public override Image GetIcon()
    {
        return Images.GetImage17();
    }

    public override string GetDisplayName()
    {
        return EmbeddedStringTable.GetString(1324658722);
    }
}
