/*
 * Describes a fixed-title page of the document tree, tied to one document model and with no
 * backing range. Its data source is a child object node followed by an expanded icon-only item. It
 * reports one descriptor for each child node and gives one menu key a style of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;

internal sealed class DefaultSourcePage : DescriptorBase, IContextProvider, IBlockProvider
{
    private readonly IDocumentModel model;

    internal DefaultSourcePage(IDocumentModel model) : base(EmbeddedStringTable.GetString(1324706875))
    {
        if (model == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706852));
        }
        this.model = model;
    }

    public override TextKey GetRange()
    {
        return null;
    }

    public override DropResult GetStyle(MenuItem item)
    {
        // Items with that single key get a DropResult of their display name and true; every other
        // item falls back to the base style.
        if (!(item.GetKey() == EmbeddedStringTable.GetString(1324667991)))
        {
            return base.GetStyle(item);
        }
        return new DropResult(item.GetDisplayName(), true);
    }

    protected override ItemList2 GetDataSource()
    {
        ItemList2 items = new ItemList2
        {
            new ChildObjectNode()
        };
        IconOnlyItem value = new IconOnlyItem();
        value.SetExpanded(true);
        items.Add(value);
        return items;
    }

    public IEnumerable<NamedValueDescriptor> GetDescriptors()
    {
        // Evaluated lazily, so the descriptors reflect the children present when the result is
        // enumerated. Each one uses the child's display text, an empty second value and a fixed
        // third value.
        return from node in this.GetChildren()
               select new NamedValueDescriptor(node.GetDisplayText(), string.Empty, EmbeddedStringTable.GetString(1324649157));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayText()
    {
        return EmbeddedStringTable.GetString(1324706833);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IDocumentModel GetModel()
    {
        return this.model;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override System.Drawing.Image GetIcon()
    {
        return IconCatalog.GetSourceIcon();
    }
}
