/*
 * Describes a fixed-title page of the document tree, tied to one document model and with no
 * backing range. Its data source holds an image item, a file check, a check item from
 * ButtonFactory, an accept-all filter and an expanded icon-only item. It reports one descriptor
 * per child node, and items with one menu key get a DropResult of their display name and true.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

internal sealed class SecondaryPage : DescriptorBase, IContextProvider, IBlockProvider
{
    private readonly IDocumentModel model;
    internal SecondaryPage(IDocumentModel model) : base(EmbeddedStringTable.GetString(1324707028))
    {
        if (model == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324707011));
        }
        this.model = model;
    }

    public override TextKey GetRange()
    {
        return null;
    }

    public override DropResult GetStyle(MenuItem item)
    {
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
            new ImageItem(),
            new FileCheckItem(),
            ButtonFactory.CreateCheckItem(true),
            new AlwaysAcceptFilter()
        };
        IconOnlyItem value = new IconOnlyItem();
        value.SetExpanded(true);
        items.Add(value);
        return items;
    }

    public IEnumerable<NamedValueDescriptor> GetDescriptors()
    {
        // Evaluated lazily. Each descriptor uses the child's name rather than its display text,
        // plus an empty second value and a fixed third value.
        return from node in this.GetChildren()
               select new NamedValueDescriptor(node.GetName(), string.Empty, EmbeddedStringTable.GetString(1324664890));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayText()
    {
        return EmbeddedStringTable.GetString(1324666922);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IDocumentModel GetModel()
    {
        return this.model;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override Image GetIcon()
    {
        return IconCatalog.GetSecondaryIcon();
    }
}
