/*
 * Menu item labelled "Error" that accepts every node, is not checkable, and shows the given title
 * followed by a Cassandra suffix.
 */
using System;
using System.Drawing;

internal sealed class PlaceholderNode2 : MenuItem
{
    private readonly string _title;

    public PlaceholderNode2(string title)
        : base("Error")
    {
        // The title is required because GetDisplayName concatenates it.
        if (title == null)
            throw new ArgumentNullException(nameof(title));

        this._title = title;
    }

    public override bool CanAccept(IDocumentNode node)
    {
        return true;
    }

    public override Image GetIcon()
    {
        return Images.GetImage22();
    }

    public override bool IsCheckable()
    {
        return false;
    }

    public override string GetDisplayName()
    {
        return this._title + " [Cassandra] ";
    }
}
