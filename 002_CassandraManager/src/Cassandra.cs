/*
 * Provides four small types for a tree and grid view. A sink hands each grid row a menu item
 * targets to the document controller's ReleaseLayer. An autocomplete item keeps its own foreground
 * colour. A holder keeps a mutable level and a shared list. A tree node wraps an option-set record
 * and a document model: it builds its menu entries, answers two attribute keys with report text,
 * and shows report text as its own text while the model is active.
 */
using System;
using System.Collections.Generic;

internal sealed class ItemSourceBinding : IItemSink {
    private readonly IDocumentController _dbContext;
    private readonly AppConfig _config;

    // Initializes a new instance of the binding with its controller and configuration.
    public ItemSourceBinding(IDocumentController val, AppConfig gen) {
        // Both arguments are required, and the checks run before any field is set.
        if (val == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324735590));
        if (gen == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324735571));
        _dbContext = val;
        _config = gen;
    }

    // Drops the grid rows that the item lists, or the clicked node when it lists none.
    public void Accept(IDocumentNode node, MenuItem item) {
        // Targets are released one by one, in the order the sequence yields them; an empty
        // sequence makes no call.
        foreach (IGridRowRecord target in ItemTargets.Of<IGridRowRecord>(node, item))
            _dbContext.ReleaseLayer(target);
    }
}

internal class ColoredAutocompleteItem : FastColoredTextBoxNS.AutocompleteItem {
    private System.Drawing.Color _foreColor;

    /// <summary>
    /// Passes image index -1 to the base. Base.ForeColor reads the base getter, not the override,
    /// so the base default colour is captured here.
    /// </summary>
    public ColoredAutocompleteItem(string text, string menuText = null) : base(text, -1, menuText) {
        _foreColor = base.ForeColor;
    }

    public ColoredAutocompleteItem(string text, int imageIndex, System.Drawing.Color foreColor, string menuText = null) : base(text, imageIndex, menuText) {
        _foreColor = foreColor;
    }

    /// <summary>
    /// The override keeps the colour in its own field, so setting it never touches the base
    /// storage.
    /// </summary>
    public override System.Drawing.Color ForeColor {
        get => _foreColor;
        set => _foreColor = value;
    }
}

internal sealed class StateHolder {
    /// <summary>
    /// The level starts at 1. GetEntries hands out the live list, so callers' edits change this
    /// holder.
    /// </summary>
    private int _markerType = 1;
    private readonly System.Collections.Generic.List<object> _markerArgs = new();
    public int GetLevel() => _markerType;
    public void SetLevel(int val) => _markerType = val;
    public System.Collections.Generic.List<object> GetEntries() => _markerArgs;
}

internal sealed class ProjectNode : DescriptorBase, IGridRowRecord, IDocumentNode, IContextProvider {
    private readonly OptionSetRecord _keyspace;
    private readonly IDocumentModel _param;

    /// <summary>
    /// Both the record and the model are required.
    /// </summary>
    internal ProjectNode(OptionSetRecord val1, IDocumentModel val2) : base(EmbeddedStringTable.GetString(1324649157)) {
        if (val1 == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324707020));
        if (val2 == null) throw new ArgumentNullException(EmbeddedStringTable.GetString(1324707001));
        _keyspace = val1;
        _param = val2;
    }

    public override TextKey GetRange() {
        return _keyspace;
    }

    // Builds the menu entries of the node.
    protected override ItemList2 GetDataSource() {
        // colset and colset2 are the same list as result. Entries go in this order: an expanded,
        // selected labelled pair, the report, a child node, the layer source, an expanded filter
        // and an icon-only item.
        ItemList2 result = new();
        ItemList2 colset = result;
        LabelledPairItem tab = new(GetName(), EmbeddedStringTable.GetString(1324706978));
        tab.SetExpanded(true);
        tab.SetSelected(true);
        colset.Add(tab);
        result.Add(new CollectionReport(GetName()));

        result.Add(new ChildObjectNode());

        result.Add(CreateLayerSource());

        ItemList2 colset2 = result;
        SecondaryFilter tabs = new();
        tabs.SetExpanded(true);
        colset2.Add(tabs);
        result.Add(new IconOnlyItem());

        return result;
    }

    public override string GetAttribute(string val) {
        ReportBuilder gen = new();
        // The two keys tested here are the same table entries that name the two sources in
        // CreateLayerSource. The first key returns the built report of the record, the second
        // returns the summary of this node, and any other key returns an empty string.
        if (val == EmbeddedStringTable.GetString(1324706974)) {
            return gen.BuildReport(GetRowState()).Build();
        }
        if (val == EmbeddedStringTable.GetString(1324706929)) {
            return gen.FormatSummary(this);
        }
        return string.Empty;
    }

    private static MenuItem CreateLayerSource() => new DefaultLayerSource(new MenuItem[] {
        new NamedLayerSource(EmbeddedStringTable.GetString(1324706974), EmbeddedStringTable.GetString(1324706942)),
        new NamedLayerSource(EmbeddedStringTable.GetString(1324706929), EmbeddedStringTable.GetString(1324706900))
    });

    // Represents the name of the element to display in the tree.
    public override string GetDisplayText() {
        return _keyspace.GetName();
    }

    public OptionSetRecord GetRowState() {
        return _keyspace;
    }

    public IDocumentModel GetModel() {
        return _param;
    }

    public override System.Drawing.Image GetIcon() {
        return IconCatalog.GetProjectIcon();
    }

    /// <summary>
    /// Inactive model: base text; active model: the same report text that GetAttribute gives for
    /// its first key.
    /// </summary>
    protected override string ComputeText() =>
        !_param.IsActive()
            ? base.ComputeText()
            : new ReportBuilder().BuildReport(GetRowState()).Build();
}
