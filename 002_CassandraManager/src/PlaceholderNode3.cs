/*
 * Folder-style tree node for a document that has no range of its own. Its children come from a
 * keyspace item and an expanded icon-only item, and it reports one descriptor per child.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal sealed class PlaceholderNode3 : DescriptorBase, IContextProvider, IBlockProvider
{
    private readonly IDocumentModel document;

    internal PlaceholderNode3(IDocumentModel document)
        : base(EmbeddedStringTable.GetString(1324707197))
    {
        if (document == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324707181));
        }
        this.document = document;
    }

    public override TextKey GetRange()
    {
        return null;
    }

    public override DropResult GetStyle(MenuItem item)
    {
        // Only the menu item with this one key gets a DropResult built from its display name and
        // true. Every other key falls back to the base style.
        if (!(item.GetKey() == EmbeddedStringTable.GetString(1324667991)))
        {
            return base.GetStyle(item);
        }
        return new DropResult(item.GetDisplayName(), true);
    }

    protected override ItemList2 GetDataSource()
    {
        var list = new ItemList2();
        list.Add(new KeyspaceNodeItem());
        var iconItem = new IconOnlyItem();
        iconItem.SetExpanded(true);
        list.Add(iconItem);
        return list;
    }

    public IEnumerable<NamedValueDescriptor> GetDescriptors()
    {
        // Each descriptor carries just the child's name, an empty text and a fixed state string.
        return from child in GetChildren()
            select new NamedValueDescriptor(child.GetName(), string.Empty, EmbeddedStringTable.GetString(1324676126));
    }

    public override string GetDisplayText()
    {
        return EmbeddedStringTable.GetString(1324707158);
    }

    public IDocumentModel GetModel()
    {
        return document;
    }

    public override Image GetIcon()
    {
        return IconCatalog.GetFolderIcon();
    }
}
