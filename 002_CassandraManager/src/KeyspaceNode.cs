/*
 * Tree node for a keyspace's client options within a document. It shows the options' name and
 * icon, builds its list of child items, and renders script fragments for the options on request.
 * GetAttribute maps each of seven keys to a SqlScriptBuilder call. AddScriptItems registers menu
 * entries under the same seven keys, so choosing an entry yields the matching fragment. The
 * read-only state follows the options' dirty flag and the node's selection.
 */
using System;
using System.Collections.Generic;

internal sealed class KeyspaceNode : DescriptorBase, IGridRecord, IDocumentNode, IContextProvider, IReadOnlyFlag, IBlockProvider
{
    private readonly ClientOptions options;

    private readonly IDocumentModel document;

    internal KeyspaceNode(ClientOptions options, IDocumentModel document)
        : base(EmbeddedStringTable.GetString(1324664890))
    {
        // Both arguments are required because the attribute, text, range and descriptor methods
        // read them later.
        if (options == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706349));
        }
        if (document == null)
        {
            throw new ArgumentNullException(EmbeddedStringTable.GetString(1324706326));
        }
        this.options = options;
        this.document = document;
    }

    public override TextKey GetRange()
    {
        return options;
    }

    public override string GetAttribute(string key)
    {
        // A new builder is created per call from the document's current options. A key that
        // matches none of the seven branches returns an empty string rather than throwing.
        var builder = new SqlScriptBuilder(document.GetOptions());
        if (key == EmbeddedStringTable.GetString(1324706307))
        {
            return builder.BuildScript(GetRecordState()).Build();
        }
        if (key == EmbeddedStringTable.GetString(1324706804))
        {
            return builder.FormatTableRef(this);
        }
        if (key == EmbeddedStringTable.GetString(1324706793))
        {
            return builder.FormatPlaceholders(this);
        }
        if (key == EmbeddedStringTable.GetString(1324706778))
        {
            return builder.FormatTableDefinition(GetRecordState());
        }
        if (key == EmbeddedStringTable.GetString(1324706767))
        {
            return builder.FormatKeyList(GetRecordState());
        }
        if (key == EmbeddedStringTable.GetString(1324706720))
        {
            return builder.FormatColumnPair(this);
        }
        if (key == EmbeddedStringTable.GetString(1324706707))
        {
            // This fragment uses only the options' name and a filter built from a fixed string.
            return builder.FormatReference(GetRecordState().GetName(), new FilterRule(EmbeddedStringTable.GetString(1324706698)));
        }
        return string.Empty;
    }

    protected override ItemList2 GetDataSource()
    {
        var items = new ItemList2();
        var header = new LabelledPairItem(GetDisplayText(), EmbeddedStringTable.GetString(1324664890));
        header.SetExpanded(true);
        header.SetSelected(true);
        items.Add(header);
        // IsReadOnly already includes IsSelected. These two items, like the filter added below,
        // therefore appear only when the options aren't dirty and the node isn't selected.
        if (!IsSelected() && !IsReadOnly())
        {
            items.Add(new PageCountLabel(GetDisplayText()));
            items.Add(new DependenciesItem(GetDisplayText()));
        }
        items.Add(new ImageItem());
        AddScriptItems(items);
        var fileCheck = new FileCheckItem();
        fileCheck.SetExpanded(true);
        items.Add(fileCheck);
        if (!IsSelected() && !IsReadOnly())
        {
            items.Add(new AlwaysAcceptFilter());
        }
        var secondaryFilter = new SecondaryFilter();
        secondaryFilter.SetExpanded(true);
        items.Add(secondaryFilter);
        items.Add(new IconOnlyItem());
        return items;
    }

    public override string GetDisplayText()
    {
        return options.GetName();
    }

    public ClientOptions GetRecordState()
    {
        return options;
    }

    public IDocumentModel GetModel()
    {
        return document;
    }

    public override System.Drawing.Image GetIcon()
    {
        return IconCatalog.GetKeyspaceIcon();
    }

    public bool IsReadOnly()
    {
        return GetRecordState().GetIsDirty() || IsSelected();
    }

    protected override string ComputeText()
    {
        // While the document is inactive, the base text is used. Once it is active, the text is
        // the full script rendered from the options.
        if (!document.IsActive())
        {
            return base.ComputeText();
        }
        var builder = new SqlScriptBuilder(document.GetOptions());
        return builder.BuildScript(options).Build();
    }

    private static void AddScriptItems(ItemList2 items)
    {
        // The first argument of each entry is a key that GetAttribute tests for, so the seven menu
        // entries and the seven attribute branches must stay in step.
        items.Add(new DefaultLayerSource(new MenuItem[7]
        {
            new NamedLayerSource(EmbeddedStringTable.GetString(1324706804), EmbeddedStringTable.GetString(1324706682)),
            new NamedLayerSource(EmbeddedStringTable.GetString(1324706793), EmbeddedStringTable.GetString(1324706670)),
            new NamedLayerSource(EmbeddedStringTable.GetString(1324706778), EmbeddedStringTable.GetString(1324665284)),
            new NamedLayerSource(EmbeddedStringTable.GetString(1324706767), EmbeddedStringTable.GetString(1324706624)),
            new NamedLayerSource(EmbeddedStringTable.GetString(1324706307), EmbeddedStringTable.GetString(1324706610)),
            new NamedLayerSource(EmbeddedStringTable.GetString(1324706720), EmbeddedStringTable.GetString(1324706599)),
            new NamedLayerSource(EmbeddedStringTable.GetString(1324706707), EmbeddedStringTable.GetString(1324706582))
        }));
    }

    public IEnumerable<NamedValueDescriptor> GetDescriptors()
    {
        var list = new List<NamedValueDescriptor>();
        foreach (var value in options.GetHandlers())
        {
            // A handler whose name appears in the options' filter names gets the first state
            // string, and any other handler gets the second. IndexOf makes this a linear search
            // for each handler.
            var state = options.GetFilters().GetNames().IndexOf(value.GetName()) != -1 ? EmbeddedStringTable.GetString(1324649191) : EmbeddedStringTable.GetString(1324648724);
            list.Add(new NamedValueDescriptor(value.GetName(), value.GetText(), state));
        }
        return list;
    }
}
