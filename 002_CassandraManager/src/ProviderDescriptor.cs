/*
 * Descriptor with a fixed name and display text, the file icon, no range and a three-item menu
 * list; as a block provider it exposes one named-value descriptor per child node.
 */
using System;

internal sealed class ProviderDescriptor : DescriptorBase, IBlockProvider
{
    internal ProviderDescriptor(IWorkbook workbook) : base(EmbeddedStringTable.GetString(1324706376))
    {
        if (workbook == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706356));
        }
    }

    public override TextKey GetRange()
    {
        return null;
    }

    protected override ItemList2 GetDataSource()
    {
        SecondaryFilter filter = new SecondaryFilter();
        filter.SetExpanded(true);
        // The filter item is set expanded before it joins the list.
        return new ItemList2(new MenuItem[] { new IconItem2(), filter, new IconOnlyItem() });
    }

    public System.Collections.Generic.IEnumerable<NamedValueDescriptor> GetDescriptors()
    {
        // Select is lazy, so the children are read each time the result is enumerated; each
        // descriptor gets the child's name, an empty string and one fixed text.
        return System.Linq.Enumerable.Select(GetChildren(), (IDocumentNode node) => new NamedValueDescriptor(node.GetName(), string.Empty,
            EmbeddedStringTable.GetString(1324648717)));
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayText()
    {
        return EmbeddedStringTable.GetString(1324706337);
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override System.Drawing.Image GetIcon()
    {
        return IconCatalog.GetFileIcon();
    }
}
