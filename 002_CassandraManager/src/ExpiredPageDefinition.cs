/*
 * Describes a page node bound to an IDocumentModel, with a fixed display text, a page icon and no
 * range. Its data source is a new two-item list. It styles one menu key itself and leaves all
 * others to the base class. It exposes its children as descriptors that share one fixed category.
 */
using System.Collections.Generic;

internal sealed class ExpiredPageDefinition : DescriptorBase, IContextProvider, IBlockProvider
{
    private readonly IDocumentModel model;

    internal ExpiredPageDefinition(IDocumentModel model) : base(EmbeddedStringTable.GetString(1324706533))
    {
        if (model == null)
        {
            throw new System.ArgumentNullException(EmbeddedStringTable.GetString(1324706516));
        }
        this.model = model;
    }

    public override TextKey GetRange()
    {
        return null;
    }

    /// <summary>
    /// The one matching key gets a DropResult built from the item's display name with true; every
    /// other item gets the base style.
    /// </summary>
    public override DropResult GetStyle(MenuItem item)
    {
        if (!(item.GetKey() == EmbeddedStringTable.GetString(1324667991)))
        {
            return base.GetStyle(item);
        }
        return new DropResult(item.GetDisplayName(), true);
    }

    /// <summary>
    /// A new list is built on each call, with the icon item already expanded.
    /// </summary>
    protected override ItemList2 GetDataSource()
    {
        ItemList2 items = new ItemList2 { new RemovableItemCommand() };
        IconOnlyItem iconItem = new IconOnlyItem();
        iconItem.SetExpanded(true);
        items.Add(iconItem);
        return items;
    }

    public IEnumerable<NamedValueDescriptor> GetDescriptors()
    {
        // Select is lazy: the children are read when the result is enumerated, not when this
        // method returns.
        return System.Linq.Enumerable.Select(GetChildren(), (IDocumentNode child) => new NamedValueDescriptor(child.GetName(), string.Empty, EmbeddedStringTable.GetString(1324649167)));
    }

    public override string GetDisplayText()
    {
        return EmbeddedStringTable.GetString(1324706497);
    }

    public IDocumentModel GetModel()
    {
        return model;
    }

    public override System.Drawing.Image GetIcon()
    {
        return IconCatalog.GetPageIcon();
    }
}
