/*
 * Describes a document-tree page for one ConnectionOptions entry within a document model, titled
 * with the entry's name. Its data source lists an expanded, selected label pair, a count report, a
 * removal command, a group of two layer sources, an expanded secondary filter and an icon-only
 * item. GetAttribute answers both layer keys through a ReportBuilder2: one key yields a built
 * report of the entry, the other a relation description.
 */
using System;
using System.Drawing;

internal sealed class FilterPage : DescriptorBase, IContextItem, IDocumentNode, IContextProvider
{
    private readonly ConnectionOptions options;

    private readonly IDocumentModel model;

    internal FilterPage(ConnectionOptions options, IDocumentModel model) : base(EmbeddedStringTable.GetString(1324649167))
    {
        if (options == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706135));
        }
        if (model == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706112));
        }
        this.options = options;
        this.model = model;
    }

    public override TextKey GetRange()
    {
        // Unlike the source pages, which return null, this page's range is the connection entry
        // itself.
        return this.options;
    }

    protected override ItemList2 GetDataSource()
    {
        ItemList2 items = new ItemList2();
        LabelledPairItem value = new LabelledPairItem(this.GetDisplayText(), EmbeddedStringTable.GetString(1324722738));
        value.SetExpanded(true);
        value.SetSelected(true);
        items.Add(value);
        items.Add(new ItemCountReport(this.GetDisplayText()));
        items.Add(new RemovableItemCommand());
        // These layer sources use the same two keys that GetAttribute answers; keep the two lists in
        // step.
        items.Add(FilterPage.CreateLayerSources());
        SecondaryFilter value2 = new SecondaryFilter();
        value2.SetExpanded(true);
        items.Add(value2);
        items.Add(new IconOnlyItem());
        return items;
    }

    public override string GetAttribute(string key)
    {
        ReportBuilder2 builder = new ReportBuilder2();
        if (key == EmbeddedStringTable.GetString(1324706125))
        {
            return builder.CreateReport(this.GetItem()).Build();
        }
        if (key == EmbeddedStringTable.GetString(1324706082))
        {
            return builder.DescribeRelation(this);
        }
        // Any other key, including null, gives an empty string.
        return string.Empty;
    }

    private static MenuItem CreateLayerSources()
    {
        return new DefaultLayerSource(new MenuItem[]
        {
            new NamedLayerSource(EmbeddedStringTable.GetString(1324706125), EmbeddedStringTable.GetString(1324706073)),
            new NamedLayerSource(EmbeddedStringTable.GetString(1324706082), EmbeddedStringTable.GetString(1324706062))
        });
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override string GetDisplayText()
    {
        return this.options.GetName();
    }

    [System.Runtime.CompilerServices.SpecialName]
    public ConnectionOptions GetItem()
    {
        return this.options;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public IDocumentModel GetModel()
    {
        return this.model;
    }

    [System.Runtime.CompilerServices.SpecialName]
    public override Image GetIcon()
    {
        return IconCatalog.GetFilterIcon();
    }

    public override string GetDescription()
    {
        // An inactive model keeps the base description. An active one shows the same built report
        // that the first attribute key returns.
        if (!this.model.IsActive())
        {
            return base.GetDescription();
        }
        ReportBuilder2 builder = new ReportBuilder2();
        return builder.CreateReport(this.GetItem()).Build();
    }
}
