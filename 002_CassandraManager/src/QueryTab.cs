/*
 * Represents one database connection as a tree node whose children come from a schema load.
 * GetState creates a new SchemaLoader2 from the stored settings. When SetState is handed that same
 * loader, it refreshes the active flag and, if connected, adds table, index and user-type nodes
 * under this node and its two group nodes. BuildFiles later reconciles those three lists with the
 * loader's current results, and Reset empties them and marks the tab inactive. ComputeText and
 * GetDescriptors describe the connection settings, adding schema details once the tab is active.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class QueryTab : DescriptorBase, IWorkbook, ChoiceValue, IDocumentNode, DocumentSource, IBlockProvider, IEditorFactory
{
    /// <summary>
    /// Connection settings, replaced only through StoreBook; the constructor rejects null.
    /// </summary>
    private ExportOptions3 _book;
    private ConnectionSettings _schema;
    /// <summary>
    /// Cached connected flag, recomputed only by UpdateState and cleared by Reset, so between those
    /// calls it can differ from what the loader reports.
    /// </summary>
    private bool _isActive;
    private string _caption;
    /// <summary>
    /// Null until GetState first runs; Reset, DeleteColumn, GetTableName and GetColumnRef
    /// dereference it directly, so they need GetState to have been called.
    /// </summary>
    private SchemaLoader2 _loader;
    private readonly ItemList<IDocumentModel> _models;
    private readonly DescriptorProvider _scriptGroup;
    private readonly ItemList<IScriptEditor> _scripts;
    private readonly ProviderDescriptor _entryGroup;
    private readonly ItemList<IEditorHost> _editors;
    private readonly bool _detailed;
    /// <summary>
    /// Read by IsSaved and passed to the loader; together with the schema policy it decides whether
    /// index nodes are shown.
    /// </summary>
    private readonly bool _limitScripts;
    private readonly IItemProvider _itemProvider;

    internal QueryTab(ExportOptions3 book, IItemProvider itemProvider, bool detailed, bool limitScripts)
        : base(EmbeddedStringTable.GetString(1324664675))
    {
        StoreBook(book ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734046)));
        _itemProvider = itemProvider ?? throw new ArgumentNullException(EmbeddedStringTable.GetString(1324734027));
        _detailed = detailed;
        _limitScripts = limitScripts;
        _models = new ItemList<IDocumentModel>();
        _scripts = new ItemList<IScriptEditor>();
        _scriptGroup = new DescriptorProvider(this);
        _editors = new ItemList<IEditorHost>();
        _entryGroup = new ProviderDescriptor(this);
        // StoreBook has already run, so the caption can be read from the book; because _loader is
        // still null, the tab starts inactive.
        UpdateState();
    }

    public override TextKey GetRange()
    {
        // A connection has no TextKey of its own.
        return null;
    }

    /// <summary>
    /// An item list for this node: a tab that is neither active nor busy gets a pre-selected
    /// TrialPageDefinition and two further items, otherwise it gets the connected set with two
    /// expanded entries. A choice list of the other project items is added only when it is not
    /// empty.
    /// </summary>
    protected override ItemList2 GetDataSource()
    {
        var items = new ItemList2();
        if (!IsActive() && !IsBusy())
        {
            var trialPage = new TrialPageDefinition();
            trialPage.SetSelected(true);
            items.Add(trialPage);
            items.Add(new LinkedItem());
            items.Add(new ConfigurationLoader());
        }
        else
        {
            items.Add(new ParentGateNode());
            var matcher = new SourceMatcher();
            matcher.SetExpanded(true);
            items.Add(matcher);
            items.Add(new LabelledIconItem(string.Empty));
            var filter = new SecondaryFilter();
            filter.SetExpanded(true);
            items.Add(filter);
            items.Add(new IconOnlyItem());
        }
        var choices = CreateChoiceList();
        if (choices != null)
        {
            items.Add(choices);
        }
        return items;
    }

    /// <summary>
    /// Each call replaces _loader with a fresh loader built from GetBook().Wrap(), so SetState and
    /// BuildFiles ignore any result from an earlier loader.
    /// </summary>
    public ExecutionResult GetState()
    {
        _loader = new SchemaLoader2(this, _detailed, GetBook().Wrap(), _limitScripts);
        return _loader;
    }

    /// <summary>
    /// Returns the tab to its unloaded state: resets the loader, calls Expand on this node and on
    /// both groups, empties the three lists, drops the schema and clears the active flag.
    /// </summary>
    public void Reset()
    {
        _loader.Reset();
        Expand();
        _models.Clear();
        _scripts.Clear();
        _scriptGroup.Expand();
        _editors.Clear();
        _entryGroup.Expand();
        SetSchema(null);
        SetActive(false);
    }

    public void SetState(ExecutionResult result)
    {
        // A result from any loader other than the current one is dropped before any state changes.
        if (result != _loader)
        {
            return;
        }
        UpdateState();
        // The active flag is refreshed first; when the load did not connect, no child nodes are
        // added.
        if (!IsActive())
        {
            return;
        }
        SetSchema(_loader.GetMetadata());
        foreach (ExportOptions4 table in _loader.GetTables())
        {
            var model = new SessionNode(table, _detailed);
            _models.Add(model);
            AddChild(model);
        }
        // Index nodes and their group are attached only when IsSaved allows them.
        if (IsSaved())
        {
            foreach (ItemState state in _loader.GetIndexes())
            {
                var script = new StatusTab(state);
                _scripts.Add(script);
                _scriptGroup.AddChild(script);
            }
            AddChild(_scriptGroup);
        }
        // The schema was set just above from the loader's metadata; user-type nodes are added only
        // when its policy supports V3 storage.
        if (GetSchema().GetPolicy().SupportsV3Storage())
        {
            foreach (ConfigEntry entry in _loader.GetUserTypes())
            {
                var editor = new ClusterInfoPage(entry);
                _editors.Add(editor);
                _entryGroup.AddChild(editor);
            }
            AddChild(_entryGroup);
        }
    }

    /// <summary>
    /// Stores a new ExportOptions3 built from the argument, not the argument itself, then refreshes
    /// the caption and active flag.
    /// </summary>
    public void SetBook(ExportOptions3 book)
    {
        StoreBook(new ExportOptions3(book));
        UpdateState();
    }

    /// <summary>
    /// Adds a table node to both the model list and this node's children; BuildFiles passes this
    /// method to SyncWith for new tables.
    /// </summary>
    public IDocumentModel RunQuery(ExportOptions4 options)
    {
        var model = new SessionNode(options, _detailed);
        _models.Add(model);
        AddChild(model);
        return model;
    }

    /// <summary>
    /// Updates an existing node in place instead of creating a new one.
    /// </summary>
    public IDocumentModel RunQueryOn(IDocumentModel model, ExportOptions4 options)
    {
        model.SetModel(options);
        return model;
    }

    /// <summary>
    /// Removes the table node found by name from both the list and this node's children; an unknown
    /// name changes nothing.
    /// </summary>
    public void SetSheetName(string name)
    {
        var model = _models.FindByName(name);
        if (model != null)
        {
            _models.Remove(model);
            RemoveChild(model);
        }
    }

    /// <summary>
    /// Adds an index node under the index group; BuildFiles passes this method to SyncWith for new
    /// indexes.
    /// </summary>
    public IScriptEditor GetWorksheet(ItemState state)
    {
        var script = new StatusTab(state);
        _scripts.Add(script);
        _scriptGroup.AddChild(script);
        return script;
    }

    public IScriptEditor GetWorksheetOn(IScriptEditor script, ItemState state)
    {
        script.SetScript(state);
        return script;
    }

    public void RemoveWorksheet(IScriptEditor script)
    {
        // The removal happens only while IsSaved holds; otherwise the call does nothing.
        if (IsSaved())
        {
            _scripts.Remove(script);
            _scriptGroup.RemoveChild(script);
        }
    }

    /// <summary>
    /// Adds a user-type node under the user-type group; BuildFiles passes this method to SyncWith
    /// for new user types.
    /// </summary>
    public IEditorHost GetRangeRef(ConfigEntry entry)
    {
        var editor = new ClusterInfoPage(entry);
        _editors.Add(editor);
        _entryGroup.AddChild(editor);
        return editor;
    }

    public IEditorHost GetRangeRefOn(IEditorHost editor, ConfigEntry entry)
    {
        editor.SetEditorState(entry);
        return editor;
    }

    /// <summary>
    /// Unlike RemoveWorksheet, this removal is unconditional.
    /// </summary>
    public void RemoveRange(IEditorHost editor)
    {
        _editors.Remove(editor);
        _entryGroup.RemoveChild(editor);
    }

    /// <summary>
    /// Hands the statement text to the current loader.
    /// </summary>
    public void DeleteColumn(string statement)
    {
        _loader.ExecuteStatement(statement);
    }

    /// <summary>
    /// Builds multi-line text: settings lines chosen by connection kind, then schema lines once the
    /// tab is active. Connection kinds other than the two handled add no settings lines.
    /// </summary>
    protected override string ComputeText()
    {
        var builder = new StringBuilder();
        var book = GetBook();
        switch (book.Kind())
        {
            case ConnectionKind.ContactPoints:
                var tags = book.GetTags();
                // A single contact point fits on one line. Otherwise a header line is written, and
                // each point follows with one separator string, except the last, which gets a
                // different ending string. An empty tag list takes this second branch and writes
                // only the header.
                if (tags.Count == 1)
                {
                    builder.AppendLine(EmbeddedStringTable.GetString(1324734004) + tags[0]);
                }
                else
                {
                    builder.AppendLine(EmbeddedStringTable.GetString(1324733987));
                    for (var index = 0; index < tags.Count; index++)
                    {
                        builder.Append(tags[index] + (index != tags.Count - 1
                            ? EmbeddedStringTable.GetString(1324673739)
                            : EmbeddedStringTable.GetString(1324675686)));
                    }
                }
                builder.AppendLine($"{EmbeddedStringTable.GetString(1324733969)}{book.GetCount()}");
                // Locked settings add three more lines taken from GetOptions.
                if (book.IsLocked())
                {
                    builder.AppendLine(EmbeddedStringTable.GetString(1324733980));
                    builder.AppendLine(EmbeddedStringTable.GetString(1324734459) + book.GetOptions().Label);
                    builder.AppendLine($"{EmbeddedStringTable.GetString(1324734442)}{book.GetOptions().FontSize}");
                }
                break;
            case ConnectionKind.CloudBundle:
                // Only the file name of the bundle title is shown; Path.GetFileName drops the
                // directory part.
                builder.AppendLine(EmbeddedStringTable.GetString(1324734429) + Path.GetFileName(book.Title()));
                break;
        }
        if (IsActive())
        {
            var schema = GetSchema();
            builder.AppendLine(EmbeddedStringTable.GetString(1324734410) + schema.GetKeyspace());
            builder.AppendLine(EmbeddedStringTable.GetString(1324734369) + schema.GetDatacenter());
            builder.AppendLine($"{EmbeddedStringTable.GetString(1324734357)}{schema.GetPolicy().GetPrimaryVersion()}");
            builder.AppendLine($"{EmbeddedStringTable.GetString(1324734346)}{schema.GetConsistency()}");
            // The secondary version line appears only when the policy has one.
            if (schema.GetPolicy().HasSecondaryVersion())
            {
                builder.AppendLine($"{EmbeddedStringTable.GetString(1324734334)}{schema.GetPolicy().GetSecondaryVersion()}");
            }
        }
        return builder.ToString();
    }

    /// <summary>
    /// The caption comes from the book's description; the tab is active only when a loader exists
    /// and reports that it is connected.
    /// </summary>
    private void UpdateState()
    {
        _caption = GetBook().Description();
        SetActive(_loader != null && _loader.IsConnected());
    }

    public IEnumerable<NamedValueDescriptor> GetDescriptors()
    {
        // This checks the loader directly rather than the cached flag. While connected, it lists
        // one descriptor per table node, each with an empty value.
        if (_loader != null && _loader.IsConnected())
        {
            return _models.Select(model => new NamedValueDescriptor(model.GetName(), string.Empty, EmbeddedStringTable.GetString(1324664686)));
        }
        var descriptors = new List<NamedValueDescriptor>();
        var book = GetBook();
        var category = EmbeddedStringTable.GetString(1324649172);
        switch (book.Kind())
        {
            case ConnectionKind.ContactPoints:
                var tags = book.GetTags();
                for (var index = 0; index < tags.Count; index++)
                {
                    var name = EmbeddedStringTable.GetString(1324643818);
                    // With several contact points, each name gets a 1-based suffix, so index 1
                    // gets 2; a single point keeps the bare name.
                    if (tags.Count > 1)
                    {
                        name += $"{EmbeddedStringTable.GetString(1324675284)}{index + 1}";
                    }
                    descriptors.Add(new NamedValueDescriptor(name, tags[index], category));
                }
                // The count uses invariant culture, so its digits do not depend on the user's
                // locale.
                descriptors.Add(new NamedValueDescriptor(EmbeddedStringTable.GetString(1324643761),
                    book.GetCount().ToString(CultureInfo.InvariantCulture), category));
                break;
            case ConnectionKind.CloudBundle:
                descriptors.Add(new NamedValueDescriptor(EmbeddedStringTable.GetString(1324734290),
                    Path.GetFileName(book.Title()), category));
                break;
        }
        // Path, Bordered and IsLocked entries are added for either connection kind, each only when
        // its condition holds.
        if (book.IsReady())
        {
            descriptors.Add(new NamedValueDescriptor(EmbeddedStringTable.GetString(1324644282), book.GetPath(), category));
        }
        if (book.Bordered())
        {
            descriptors.Add(new NamedValueDescriptor(EmbeddedStringTable.GetString(1324734273), true, category));
        }
        if (book.IsLocked())
        {
            descriptors.Add(new NamedValueDescriptor(EmbeddedStringTable.GetString(1324734283), true, category));
        }
        return descriptors;
    }

    /// <summary>
    /// Lists every project item except this tab's parent, sorted by name. An extra unnamed entry is
    /// added when a parent exists, and null is returned for an empty list so that GetDataSource
    /// leaves it out.
    /// </summary>
    private ChoiceListPart CreateChoiceList()
    {
        var items = GetItems()
            .Where(IsNotParent)
            .OrderBy(item => item.GetName())
            .Select(item => new NamedImageItem(item.GetName()))
            .ToList();
        if (GetParent2() != null)
        {
            items.Add(new NamedImageItem());
        }
        if (items.Count == 0)
        {
            return null;
        }
        var choices = new ChoiceListPart(items);
        choices.SetExpanded(true);
        return choices;
    }

    /// <summary>
    /// Lookup is delegated to the current loader, which must exist.
    /// </summary>
    public ItemState GetTableName(string name)
    {
        return _loader.FindIndex(name);
    }

    public ConfigEntry GetColumnRef(string name)
    {
        return _loader.FindUserType(name);
    }

    /// <summary>
    /// Reconciles each child list with the loader's latest results through SyncWith, passing the
    /// node to attach to and the factory for new entries, and collects what SyncWith returns. The
    /// same IsSaved and V3 conditions as in SetState apply. A builder other than the current loader
    /// yields an empty list.
    /// </summary>
    public IEnumerable<DocumentContext> BuildFiles(IMenuBuilder builder)
    {
        var files = new List<DocumentContext>();
        if (builder != _loader)
        {
            return files;
        }
        if (IsSaved())
        {
            files.AddRange(_scripts.SyncWith<ItemState>(_loader.GetIndexes(), _scriptGroup, GetWorksheet));
        }
        if (GetSchema().GetPolicy().SupportsV3Storage())
        {
            files.AddRange(_editors.SyncWith<ConfigEntry>(_loader.GetUserTypes(), _entryGroup, GetRangeRef));
        }
        files.AddRange(_models.SyncWith<ExportOptions4>(_loader.GetTables(), this, RunQuery));
        return files;
    }

    /// <summary>
    /// Returns null before GetState has run.
    /// </summary>
    public IMenuBuilder CreateMenu()
    {
        return _loader;
    }

    public ExportOptions3 GetBook()
    {
        return _book;
    }

    private void StoreBook(ExportOptions3 book)
    {
        _book = book;
    }

    public ItemList<IDocumentModel> GetModels()
    {
        return _models;
    }

    public ItemList<IScriptEditor> GetWorksheets()
    {
        return _scripts;
    }

    public ItemList<IEditorHost> GetRanges()
    {
        return _editors;
    }

    public ConnectionSettings GetSchema()
    {
        return _schema;
    }

    public void SetSchema(ConnectionSettings schema)
    {
        _schema = schema;
    }

    /// <summary>
    /// True when there is no schema or policy yet, when the policy lacks V2020 features, or when
    /// _limitScripts is off. So index nodes are hidden only for a V2020-capable policy with
    /// limiting on.
    /// </summary>
    public bool IsSaved()
    {
        return GetSchema()?.GetPolicy() == null || !GetSchema().GetPolicy().SupportsV2020Features() || !_limitScripts;
    }

    public override string GetDisplayText()
    {
        return _caption;
    }

    /// <summary>
    /// Follows the cached active flag, so it changes only after UpdateState or Reset.
    /// </summary>
    public override Image GetIcon()
    {
        if (!IsActive())
        {
            return IconCatalog.GetDisconnectedIcon();
        }
        return IconCatalog.GetConnectedIcon();
    }

    public override Color? GetColor()
    {
        return GetBook().BackgroundColor();
    }

    /// <summary>
    /// Null when the parent is missing or is not an IProjectItem.
    /// </summary>
    public IProjectItem GetParent2()
    {
        return GetParent() as IProjectItem;
    }

    public IEnumerable<IProjectItem> GetItems()
    {
        return _itemProvider.GetItems();
    }

    public bool IsActive()
    {
        return _isActive;
    }

    private void SetActive(bool active)
    {
        _isActive = active;
    }

    /// <summary>
    /// False before any GetState call.
    /// </summary>
    public bool IsBusy()
    {
        return _loader != null && _loader.IsBusy();
    }

    /// <summary>
    /// Null when no loader has been created yet.
    /// </summary>
    internal Cassandra.ISession GetCassandraSession()
    {
        return _loader?.Session();
    }

    private bool IsNotParent(IProjectItem item)
    {
        return item != GetParent2();
    }
}
